/*
 * Collects string keys that name redirect destinations, grouped by the part of the program they
 * serve. They are plain strings of the kind IRedirect members and the Target of the XAML redirect
 * extensions accept, and nothing here checks them. No two fields share a value, so each key stands
 * for one destination.
 */
namespace SnagitCommonDotNet.Utilities
{
    /// <summary>
    /// Fields are static readonly rather than const, so other assemblies read each value at run
    /// time instead of compiling it in; a changed value takes effect without rebuilding them, but
    /// the fields cannot be switch case labels or attribute arguments. XAML can reach them through
    /// x:Static.
    /// </summary>
    public static class Redirects
    {
        // Preset navigation
        public static readonly string HelpPreset = "HELP_PRESET";
        public static readonly string HelpOneClick = "HELP_ONECLICK";
        public static readonly string HelpWhatsNew = "HELP_WHATSNEW";

        // Navigating pages
        public static readonly string HelpAllInOneTab = "HELP_ALLINONE";
        public static readonly string HelpImageTab = "HELP_IMAGETAB";
        public static readonly string HelpVideoTab = "HELP_VIDEOTAB";

        public static readonly string HelpDelay = "HELP_DELAY";
        public static readonly string HelpSchedule = "HELP_SCHEDULE";
        public static readonly string HelpInterval = "HELP_INTERVAL";
        public static readonly string HelpCreateTheme = "HELP_CREATETHEME";
        public static readonly string HelpEditTheme = "HELP_EDITTHEME";

        public static readonly string HelpTutorialFirstCapture = "HELP_TUTORIAL_FIRSTCAPTURE";
        public static readonly string HelpTutorialSimplify = "HELP_TUTORIAL_SIMPLIFY";
        public static readonly string HelpTutorialMarkup = "HELP_TUTORIAL_MARKUP";
        public static readonly string HelpTutorialShare = "HELP_TUTORIAL_SHARE";
        public static readonly string HelpTutorialRecord = "HELP_TUTORIAL_RECORD";
        public static readonly string HelpTutorialMagnify = "HELP_TUTORIAL_MAGNIFY";
        /// <summary>
        /// These two field names follow the HelpTutorial pattern, but their keys use an ONBOARDING_
        /// prefix; only the value reaches a caller, so trace by value, not name.
        /// </summary>
        public static readonly string HelpTutorialCloudLibrary = "ONBOARDING_CLOUD_LIBRARY";
        public static readonly string HelpTutorialSnagx = "ONBOARDING_SNAGX";  
        public static readonly string HelpGrabText = "HELP_GRABTEXT";  

        // Editor preferences
        public static readonly string HelpEditorOptionsGeneral = "HELP_EDITOROPTIONS_GENERAL";
        /// <summary>
        /// The editor-option keys share the HELP_EDITOROPTIONS_ prefix and differ only in the
        /// upper-case suffix.
        /// </summary>
        public static readonly string HelpEditorOptionsEditor = "HELP_EDITOROPTIONS_EDITOR";
        public static readonly string HelpEditorOptionsOutputs = "HELP_EDITOROPTIONS_OUTPUTS";
        public static readonly string HelpEditorOptionsLibrary = "HELP_EDITOROPTIONS_LIBRARY";
        public static readonly string HelpEditorOptionsAdvanced = "HELP_EDITOROPTIONS_ADVANCED";

        // Help / Support Links
        public static readonly string SnagitLearningCenter = "snagitlearningcenter";
        /// <summary>
        /// From here most keys are lower-case single words instead of HELP_ topics; keep spelling
        /// and case exact, since callers receive the string unchanged.
        /// </summary>
        public static readonly string SnagitFeedback = "snagitfeedback";
        public static readonly string TSSupport = "tssupport";
        public static readonly string TSPrivacy = "tsprivacy";
        public static readonly string TSProducts = "tsproducts";
        public static readonly string TudiMoreInfo = "tudimoreinfo";
        /// <summary>
        /// The field name and key differ entirely, so search by value when tracing this link.
        /// </summary>
        public static readonly string NotificationsLearnMore = "ipnshowmorebtn";

        // Webcam Capture
        public static readonly string NoWebcamSamplesReceived = "webcamfailnosamples";
        public static readonly string AudioDeviceAccessDenied = "audiodeviceaccessdenied";
        /// <summary>
        /// Unlike the lower-case key above them, these three keys are PascalCase words.
        /// </summary>
        public static readonly string UnableToInitializeAudio = "UnableToInitializeAudio";
        public static readonly string MFAudioWriteFailed = "MFAudioWriteFailed";
        public static readonly string VideoRecordingFailed = "VideoRecordingFailed";

        /// <summary>
        /// The field name and key differ, so search for snagitaccessories when tracing this link.
        /// </summary>
        public static readonly string GetMoreOutputs = "snagitaccessories";
        public static readonly string HelpCombine = "HELP_COMBINE";
        public static readonly string AssetStoreTemplates = "SNAGIT_ASSET_TEMPLATES";

        // Snagit Library
        public static readonly string HelpLibraryLocation = "HELP_LIBRARY_LOCATION";
        public static readonly string HelpLibraryConvert = "HELP_LIBRARY_CONVERT";
        /// <summary>
        /// The field name shortens the key's POSTCONVERSION suffix to PostConvert.
        /// </summary>
        public static readonly string HelpLibraryPostConvert = "HELP_LIBRARY_POSTCONVERSION";

        // Incompatible Versions
        public static readonly string HelpSnagIncompatibleSave = "HELP_INCOMPATIBLE_SAVE";
        /// <summary>
        /// The field names carry Snag and Snagx, while the keys differ only in SAVE and OPEN.
        /// </summary>
        public static readonly string HelpSnagxIncompatibleOpen = "HELP_INCOMPATIBLE_OPEN";

        // Windows Search
        public static readonly string HelpWindowsSearch = "HELP_WINDOWS_SEARCH";
        public static readonly string HelpIndexing = "HELP_INDEXING";
        public static readonly string HelpDatastoreError = "HELP_DATASTORE_ERROR";

        // Identity, trial and licensing
        public static readonly string SnagitKeyHelp = "keyhelp";
        public static readonly string SnagitUninstallHelp = "uninstallhelp";
        public static readonly string IdentitySignInComplete = "signincomplete";
        public static readonly string SnagitPurchaseUpgrade = "purchaseupgrade";
        public static readonly string SnagitOldVersion = "oldversion";
        /// <summary>
        /// The key home is a bare word, as is help below; help and the HELP_ topics differ in case
        /// and suffix, so they are separate keys.
        /// </summary>
        public static readonly string SnagitHome = "home";
        public static readonly string SnagitVideoTour = "videotour";
        public static readonly string SnagitAnnotateHelp = "annotatehelp";
        public static readonly string SnagitFuseHelp = "fusehelp";
        public static readonly string SnagitVideoGoogleDrive = "videogoogledrive";
        public static readonly string SnagitVideoHelp = "videohelp";
        public static readonly string SnagitHelp = "help";
        public static readonly string IdentityAbout = "identityabout";
        public static readonly string SnagitTrialEndHelp = "trialendhelp";
        public static readonly string IdentityMyAccount = "myaccount";
    }
}
