using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Alderex.Core.Infrastructure;

namespace Alderex
{
    internal static class Program
    {
        /// <summary>
        /// Builds the container, runs the startup tasks and applies the theme; the message loop runs
        /// only when the application context started the application.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            ContainerAccessor.RegisterComponents();

            foreach (var task in ContainerAccessor.Resolve<IEnumerable<IStartupTask>>())
            {
                task.Execute();
            }

            ContainerAccessor.Resolve<IAppController>().Execute<UpdateApplicationWidePalette>();

            var context = new AlderexApplicationContext();
            if (context.SuccessfulStart)
            {
                Application.Run(context);
            }
        }
    }
}
