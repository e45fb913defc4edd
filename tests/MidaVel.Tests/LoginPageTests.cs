/*
 * Drives the login page through its view model commands on a fresh page from ShowLoginPage. A
 * correct login opens the dashboard and stores a session. Wrong or missing input leaves a status
 * message on the login page. The contact and about commands show their content.
 */
using System.Linq;
using MidaVel.Views.ContactUs;
using MidaVel.Views.Dashboard;
using MidaVel.Views.Forms;
using Xunit;

namespace MidaVel.Tests
{
    [Collection("App")]
    public class LoginPageTests
    {
        private readonly AppFixture app;

        public LoginPageTests(AppFixture app) => this.app = app;

        [Fact]
        public void LoginWithRightPasswordOpensTheDashboard()
        {
            Assert.IsType<HealthCarePage>(app.LogIn());
            // Single fails unless the local session table holds exactly one row.
            var session = Shared.Main.DB.Table<Models.Session>().Single();
            Assert.Equal("client1", session.Username);
            // The stored session keeps the username but no password.
            Assert.Null(session.Password);
        }

        [Fact]
        public void LoginWithWrongPasswordOrEmptyFieldStaysWithAMessage()
        {
            var viewModel = app.ShowLoginPage();
            viewModel.Username = "client1";
            viewModel.LoginCommand.Execute(null);
            // The empty-field check is read right after Execute with no wait, so it sets StatusMsg
            // at once.
            Assert.Equal("Enter your username and password", viewModel.StatusMsg);

            viewModel.Password = "wrong";
            viewModel.LoginCommand.Execute(null);
            // The wrong password is only reported once the server answers, hence the wait.
            AppFixture.WaitFor(() => viewModel.StatusMsg == "Wrong username or password");
            Assert.IsType<LoginPage>(app.App.MainPage);
        }

        [Fact]
        public void ContactUsListsTheBranches()
        {
            app.ShowLoginPage().ContactUsCommand.Execute(null);
            AppFixture.WaitFor(() => app.TopModal is ContactUsPage);
            var texts = AppFixture.Texts(app.TopModal);
            Assert.Contains("Cairo", texts);
            Assert.Contains("8 Corniche Road, Alexandria", texts);
            Assert.Contains("giza@example.com", texts);
        }

        [Fact]
        public void AboutUsShowsTheAboutText()
        {
            app.ShowLoginPage().AboutUsCommand.Execute(null);
            // ShowLoginPage cleared Alerts, so the one alert here is the about text.
            AppFixture.WaitFor(() => app.Alerts.Count == 1);
            Assert.Equal("About us", app.Alerts[0].Title);
            Assert.StartsWith("We carry our clients' shipments", app.Alerts[0].Message);
        }
    }
}
