/*
 * Backs the forgot-password page: it inherits LoginViewModel's members and adds SendCommand and
 * SignUpCommand for the page to bind. The constructor wires each command to a private handler with
 * an empty body, so executing either command returns at once with no effect.
 */
using System;
using Xamarin.Forms.Internals;
using Xamarin.Forms;
using MidaVel.Helpers;
using Newtonsoft.Json;
using System.Net.Http;
using MidaVel.Models;
using MidaVel.Views;

using MidaVel.Views.Forms;

namespace MidaVel.ViewModels.Forms
{
    /// <summary>
    /// Keeps all members through the Xamarin linker, so commands reached only by binding are not
    /// stripped.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class ForgotPasswordViewModel : LoginViewModel
    {
        #region Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="ForgotPasswordViewModel"/> class.
        /// </summary>
        public ForgotPasswordViewModel()
        {
            // Both commands are created without a CanExecute check, so they always report
            // themselves executable.
            SignUpCommand = new Command(SignUpClicked);
            SendCommand = new Command(SendClicked);
        }

        #endregion

        #region Command

        /// <summary>
        /// Gets or sets the send command.
        /// </summary>
        /// <value>The send command.</value>
        public Command SendCommand { get; set; }

        /// <summary>
        /// Gets or sets the sign up command.
        /// </summary>
        /// <value>The sign up command.</value>
        public Command SignUpCommand { get; set; }
        #endregion

        #region Command Action

        /// <summary>
        /// Sends the clicked.
        /// </summary>
        /// <param name="obj">Object.</param>
        private void SendClicked(object obj)
        {
        }

        /// <summary>
        /// Signs up clicked.
        /// </summary>
        /// <param name="obj">Object.</param>
        private void SignUpClicked(object obj)
        {
        }
        #endregion
    }
}
