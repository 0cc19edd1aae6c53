/*
 * Checks what loading the library sets up: CoreLib's initializer as its only dependency, an empty
 * path for the package VL.Addons.Math, and an application that keeps the host it was made on.
 */
using System;
using VL.Core;
using VL.Core.CompilerServices;
using Xunit;
using _VL_Addons_Math_;
using _VL_Addons_Math_.__auto;

public class LibraryTests
{
    [Fact]
    public void LoadingCollectsCoreLibAndThePackagePath()
    {
        var collector = new DependencyCollector();
        Avs5BiVFsUWNAEZidCECBDInitializer.Default.CollectDependencies(collector);
        Avs5BiVFsUWNAEZidCECBDInitializer.Default.Configure(new AppHost());

        Assert.Equal(new AssemblyInitializer[] { AssemblyInitializer<_VL_CoreLib_.LMFQrbYrtQvO4pn4vSywS3Initializer>.Default }, collector.Dependencies);
        Assert.Equal(new[] { ("", "VL.Addons.Math") }, collector.Paths);
    }

    [Fact]
    public void ApplicationRunsOnItsHostAndDisposesOutsideOfIt()
    {
        var host = new AppHost();
        VL_Addons_MathApplication_JLssHUK4DEmO63JqZZoEcr application;
        using (host.MakeCurrentIfNone())
        {
            application = VL_Addons_MathApplication_JLssHUK4DEmO63JqZZoEcr.CreateDefault();
            Assert.Same(application, application.Update());
        }

        // The application keeps its host after the frame has restored no current host, and
        // disposing it leaves no host current.
        Assert.Same(host, application.__GetAppHost__());
        ((IDisposable)application).Dispose();
        Assert.Null(AppHost.Current);
    }
}
