/*
 * Contract for the presenter behind the connection profile settings page. Its Click, Set and
 * Select methods take button presses, text edits, list choices and checkbox changes. The view
 * reads the profile name lists, the profile being edited, the validity flags and the Editing and
 * AutoConfigure state back from it. Because it extends ISettingsSubPresenter, it also handles
 * Help, OK, Cancel and Apply and reports PageIsDirty.
 */
using Gardetix.TeldaLor.Pcsw.Card; 

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public interface ISettingsProfilePresenter : ISettingsSubPresenter
    {
        void ClickButtonAdvance();

        void ClickButtonNew();

        void ClickButtonEdit();

        void ClickButtonDelete();

        void SetTextName(string text);

        void SetTextApn(string text);

        void SetTextUserName(string text);

        void SetTextPassword(string text);

        void SelectPrimaryUserProfile(string text);

        void SelectNetworkProfile(string text);

        string[] UserProfileList
        {
            get;
        }

        string[] NetworkProfileList
        {
            get;
        }

        string PrimaryUserProfileName
        {
            get;
        }

        /// <summary>
        /// EditProfile and NetworkProfile are both Card ConnectionProfile objects and can only be
        /// read here, so changes go through the Set and Select methods.
        /// </summary>
        ConnectionProfile EditProfile
        {
            get;
        }

        ConnectionProfile NetworkProfile
        {
            get;
        }

        bool AutoConfigure
        {
            get;
        }

        bool AutoConfigureEnabled
        {
            get;
        }

        bool IsEditProfileValid
        {
            get;
        }

        bool IsPrimaryUserProfileValid
        {
            get;
        }

        bool Editing
        {
            get;
        }

        string ActiveProfile
        {
            get;
        }

        void ClickCheckboxAutoConfigure(bool auto);
        void ClickCheckboxSavePassword(bool save);

        void ClickedWithNoProfile();
    }
}
