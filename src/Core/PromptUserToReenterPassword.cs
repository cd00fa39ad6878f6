/*
 * Defines a command that asks the user for credentials again. If the dialog is confirmed, it saves
 * the new authentication token and then runs a callback.
 */
using System;
using System.Windows.Forms;

using Alderex.Core.Infrastructure;
using Alderex.Core.Settings;
using Alderex.Flows.Preferences;

namespace Alderex.Core
{
    public class PromptUserToReenterPassword : ICommand
    {
        public Action CallbackIfSuccessful { get; private set; }

        public PromptUserToReenterPassword(Action callbackIfSuccessful)
        {
            this.CallbackIfSuccessful = callbackIfSuccessful;
        }
    }

    public class PromptUserToReenterPasswordHandler : ICommandHandler<PromptUserToReenterPassword>
    {
        /// <summary>
        /// Set before the dialog is shown, so each handler instance prompts at most once, even when
        /// the user cancels.
        /// </summary>
        private bool hasPromptedUserToReenterPassword;
        private readonly ISettingsStorage settingsStorage;

        public PromptUserToReenterPasswordHandler(ISettingsStorage settingsStorage)
        {
            this.settingsStorage = settingsStorage;
        }

        public void Handle(PromptUserToReenterPassword command)
        {
            if (this.hasPromptedUserToReenterPassword)
            {
                return;
            }

            this.hasPromptedUserToReenterPassword = true;

            var preferencesController = ContainerAccessor.Resolve<IPreferencesController>();
            var dialogResult = preferencesController.ShowStandAloneCredentials();
            if (dialogResult != DialogResult.OK)
            {
                return;
            }

            var previousSettings = this.settingsStorage.Get();
            // Only the token is copied from the dialog's unsaved settings, and all other stored
            // settings stay as they were.
            previousSettings.AuthenticationToken = preferencesController.UnsavedUserSettings.AuthenticationToken;
            this.settingsStorage.Save(previousSettings);
            // The callback runs only after the save, and not at all when the dialog is cancelled.
            command.CallbackIfSuccessful();
        }
    }
}
