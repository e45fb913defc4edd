/*
 * Brings up the in-process API server and the app once, then lends every test class in the "App"
 * collection the helpers that drive them. The constructor points both environment variables at Url
 * and starts the server on its own thread. It polls until an endpoint answers, then starts the
 * platform, collects alerts and runs App. Alerts gathers every page alert, so tests read messages
 * without dialogs. WaitFor polls because commands finish asynchronously, and Find and Texts walk
 * the logical tree. Parallel runs are off because all tests share one App and one alert list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using MidaVel.Models;
using MidaVel.Shared;
using MidaVel.ViewModels.Forms;
using MidaVel.Views.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MidaVel.Tests
{
    /// <summary>
    /// Starts the API replacement on a port of its own and the app as the host would, once for all tests.
    /// </summary>
    public class AppFixture
    {
        public const string Url = "http://localhost:5091/";
        public App App { get; }
        public List<AlertArguments> Alerts { get; } = new List<AlertArguments>();

        public AppFixture()
        {
            // Both variables are set before the server thread and App are created, so each reads
            // the local port.
            Environment.SetEnvironmentVariable("MIDAVEL_API_URL", Url);
            Environment.SetEnvironmentVariable("MIDAVEL_BASE_URL", Url);
            // A background thread lets the test process exit with the server still running.
            new Thread(ApiServer.Program.Main) { IsBackground = true }.Start();
            // A refused connection surfaces from .Result as AggregateException and counts as not
            // yet ready.
            WaitFor(() =>
            {
                try { return new HttpClient().GetAsync(Url + "Free/V3/GetFreeInfo").Result.IsSuccessStatusCode; }
                catch (AggregateException) { return false; }
            });
            FormsPlatform.Platform.Init();
            // Subscribing before App is built also catches alerts raised during startup.
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, alert) => Alerts.Add(alert));
            App = new App();
            FormsPlatform.Platform.Run(App);
        }

        /// <summary>Shows a fresh login page and returns its view model, as after the app starts.</summary>
        public LoginPageViewModel ShowLoginPage()
        {
            // Clearing here lets each test count only the alerts its own steps raise.
            Alerts.Clear();
            // The count is read again on every pass, so the loop ends only once no modal is left.
            while (App.MainPage.Navigation.ModalStack.Count > 0)
                App.MainPage.Navigation.PopModalAsync();
            // A new page and view model each time keep fields and StatusMsg from an earlier test
            // out of the next one.
            App.MainPage = new LoginPage();
            return (LoginPageViewModel)App.MainPage.BindingContext;
        }

        /// <summary>Logs in through the login page and returns the dashboard it opens.</summary>
        public Page LogIn(string username = "client1", string password = "secret1")
        {
            var viewModel = ShowLoginPage();
            viewModel.Username = username;
            viewModel.Password = password;
            viewModel.LoginCommand.Execute(null);
            // Login finishes asynchronously; a failed login leaves LoginPage in place, so this
            // wait times out.
            WaitFor(() => !(App.MainPage is LoginPage));
            return App.MainPage;
        }

        /// <summary>
        /// Null when no modal is open.
        /// </summary>
        public Page TopModal => App.MainPage.Navigation.ModalStack.LastOrDefault();

        public static void WaitFor(Func<bool> condition)
        {
            // The condition is checked before any sleep, and 200 tries of 50 ms fail the test
            // after about ten seconds.
            for (var tries = 0; !condition(); tries++)
            {
                Assert.True(tries < 200, "timed out");
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Depth-first and lazy over LogicalChildren; root itself is never yielded, and a match's
        /// own descendants are still searched.
        /// </summary>
        public static IEnumerable<T> Find<T>(Element root) where T : Element
        {
            foreach (var child in ((IElementController)root).LogicalChildren)
            {
                if (child is T match)
                    yield return match;
                foreach (var descendant in Find<T>(child))
                    yield return descendant;
            }
        }

        /// <summary>The text of every label under root, spans included.</summary>
        public static List<string> Texts(Element root) =>
            Find<Label>(root).Select(label => label.FormattedText?.ToString() ?? label.Text).Where(text => text != null).ToList();
    }

    /// <summary>
    /// xUnit creates one AppFixture for all classes marked [Collection("App")].
    /// </summary>
    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture> { }
}
