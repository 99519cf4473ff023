// Stand-in for the Visual Studio shell API (Microsoft.VisualStudio.Shell) that src/serzer.cs calls.
// Visual Studio is the host and does not run here; the real package loads WPF, which Mono lacks.
// Only the members that the extension uses are here, doing what Visual Studio does with them.
namespace Microsoft.VisualStudio.Shell
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Design;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using Microsoft.VisualStudio.Threading;

    /// <summary>
    /// The UI thread of the host: the thread that called <see cref="SetUIThread"/>.
    /// </summary>
    public static class ThreadHelper
    {
        private static JoinableTaskContext context;

        public static JoinableTaskFactory JoinableTaskFactory => context.Factory;

        /// <summary>
        /// Makes the calling thread the UI thread, as Visual Studio's main thread is: a WinForms
        /// synchronization context, and the JoinableTaskContext made on it.
        /// </summary>
        public static void SetUIThread()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            context = new JoinableTaskContext();
        }

        public static void ThrowIfNotOnUIThread()
        {
            if (context == null || !context.IsOnMainThread)
                throw new InvalidOperationException("This operation must run on the UI thread.");
        }
    }

    public interface IAsyncServiceProvider
    {
        Task<object> GetServiceAsync(Type serviceType);
    }

    public class ServiceProgressData
    {
    }

    public class OleMenuCommandService : MenuCommandService
    {
        public OleMenuCommandService(IServiceProvider serviceProvider) : base(serviceProvider)
        {
        }

        /// <summary>
        /// Adds a command of the menus, which Visual Studio allows on its UI thread only.
        /// </summary>
        public override void AddCommand(MenuCommand command)
        {
            ThreadHelper.ThrowIfNotOnUIThread();
            base.AddCommand(command);
        }
    }

    public abstract class Package : IServiceProvider
    {
        private static readonly Dictionary<Type, object> globalServices = new Dictionary<Type, object>();
        private readonly OleMenuCommandService commandService;

        protected Package()
        {
            commandService = new OleMenuCommandService(this);
        }

        /// <summary>
        /// Registers a service of the host, such as its DTE, for <see cref="GetGlobalService"/>.
        /// </summary>
        public static void AddGlobalService(Type serviceType, object service) => globalServices[serviceType] = service;

        public static object GetGlobalService(Type serviceType)
            => globalServices.TryGetValue(serviceType, out object service) ? service : null;

        object IServiceProvider.GetService(Type serviceType)
            => serviceType == typeof(IMenuCommandService) ? commandService : GetGlobalService(serviceType);
    }

    public abstract class AsyncPackage : Package, IAsyncServiceProvider
    {
        public JoinableTaskFactory JoinableTaskFactory => ThreadHelper.JoinableTaskFactory;

        public CancellationToken DisposalToken => CancellationToken.None;

        public Task<object> GetServiceAsync(Type serviceType)
            => Task.FromResult(((IServiceProvider)this).GetService(serviceType));

        /// <summary>
        /// Loads the package as Visual Studio does: runs its asynchronous initialization.
        /// </summary>
        public Task LoadAsync() => InitializeAsync(DisposalToken, new Progress<ServiceProgressData>());

        protected virtual Task InitializeAsync(CancellationToken cancellationToken, IProgress<ServiceProgressData> progress)
            => Task.CompletedTask;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PackageRegistrationAttribute : Attribute
    {
        public bool UseManagedResourcesOnly { get; set; }

        public bool AllowsBackgroundLoading { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ProvideMenuResourceAttribute : Attribute
    {
        public ProvideMenuResourceAttribute(string resourceID, int version)
        {
        }
    }
}
