using System;
using System.Collections.Generic;
using System.Linq;
using Shared.Core.Infrastructure.Settings;

namespace Shared.Core.Infrastructure.Layout
{
    /// <summary>
    /// Manages the setting and retrieval of the current application-wide card layout style.
    /// Multiple layout styles should be registered with this manager (example: one standard, one text-only)
    /// and then the application should set one of the registered styles as the current style.  The style
    /// is also stored in application settings so that the same style is used when the application is closed
    /// and reopened.
    /// </summary>
    public class CardLayoutStyleManager : ICardLayoutStyleManager
    {
        /// <summary>
        /// Settings key under which a user-chosen style name is saved across launches.
        /// </summary>
        private const string LayoutStyleSettingKey = "LayoutStyleSetting";

        private readonly ISettingsContainer settings;

        private List<ICardLayoutStyle> cardLayoutStyles = new List<ICardLayoutStyle>();

        // Synchronize access to the current style.  While it isn't really
        // expected to be invoked from more than one thread, you never know, 
        // so give a little extra protection.
        private object currentStyleLock = new object();

        /// <inheritdoc />
        public event EventHandler<CardLayoutStyleInfo> CardLayoutStyleChanged;

        /// <inheritdoc />
        public string CurrentStyleName { get; private set; }

        /// <inheritdoc />
        public CardLayoutStyleInfo CurrentStyleInfo { get; private set; }

        /// <inheritdoc />
        public ICardLayoutStyle CurrentStyle { get; private set; }

        /// <inheritdoc />
        public IEnumerable<ICardLayoutStyle> SupportedStyles => this.cardLayoutStyles;

        /// <inheritdoc />
        public bool IsInitialized { get; private set; }

        /// <inheritdoc />
        public int CountOfStyles => this.cardLayoutStyles.Count;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="settings">Application settings.</param>
        public CardLayoutStyleManager(ISettingsContainer settings)
        {
            this.settings = settings;
        }

        /// <inheritdoc />
        public void Initialize()
        {
            // Initialize may run only once, and only after at least one style has been registered.
            if (this.IsInitialized)
                throw new Exception("CardLayoutStyleManager is already initialized");

            if (this.cardLayoutStyles.Count == 0)
                throw new Exception("Must register at least one layout style with the CardLayoutStyleManager");

            // Default the current layout style to the first supported style.
            var styleToUse = this.cardLayoutStyles.First();

            // But if a style has been previously used, use that instead.  Makes this app behave like other apps
            // that save some user settings and re-use them on app startup.
            string storedLayoutStyle = settings.GetValueOrDefault(LayoutStyleSettingKey, defaultValue: null);
            // A stored name that matches no registered style falls back to the first registered
            // style.
            if (!String.IsNullOrWhiteSpace(storedLayoutStyle))
            {
                styleToUse = this.cardLayoutStyles.FirstOrDefault(s => s.StyleName == storedLayoutStyle) ?? styleToUse;
            }

            // An exception would have been thrown above if there were no registered styles
            this.SetCurrentStyle(styleToUse.StyleName, setByUser: false);
            this.IsInitialized = true;
        }

        /// <inheritdoc />
        public void SetCurrentStyle(string styleName, bool setByUser)
        {
            // Style names are matched exactly and case-sensitively.
            var usedStyle = this.cardLayoutStyles.FirstOrDefault(s => s.StyleName == styleName);
            if (usedStyle == null)
                throw new ArgumentException($"Style with name '{styleName}' is not registered");

            var info = usedStyle.GetCurrentStyleInfo();
            if (info == null)
                throw new LayoutException($"Style with name '{styleName}' does not currently have a valid card layout type");

            // Only user choices are saved, so the startup call in Initialize never overwrites the
            // stored setting.
            if (setByUser)
            {
                settings.AddOrUpdateValue(LayoutStyleSettingKey, styleName);
                LogStyleChangeAction(styleName);
            }

            // SetStyle raises the change event only when the info differs, so reselecting the
            // current style is silent.
            this.SetStyle(usedStyle, styleName, info);
        }

        /// <inheritdoc />
        public bool UpdateStyle()
        {
            // Recomputes the current style's info, for example after a screen size change; before
            // initialization it returns false.
            if (this.CurrentStyleName != null)
            {
                var usedStyle = this.cardLayoutStyles.FirstOrDefault(s => s.StyleName == this.CurrentStyleName);
                if (usedStyle == null)
                    throw new Exception($"CardLayoutStyleManager: Internal error, could not locate info for current style '{this.CurrentStyleName}'");

                var info = usedStyle.GetCurrentStyleInfo();
                // A null info is not checked here; SetStyle treats it as a change and stores null.
                return this.SetStyle(usedStyle, this.CurrentStyleName, info);
            }

            return false;
        }

        /// <inheritdoc />
        public void RegisterCardLayoutStyle(ICardLayoutStyle cardLayoutStyle)
        {
            ArgumentValidator.ValidateNull(nameof(cardLayoutStyle), cardLayoutStyle);

            this.cardLayoutStyles.Add(cardLayoutStyle);
        }

        private bool SetStyle(ICardLayoutStyle cardLayoutStyle, string styleName, CardLayoutStyleInfo info)
        {
            // Comparison uses CardLayoutStyleInfo.Equals, so only a change of style or layout type
            // triggers the event.
            if (this.CurrentStyleInfo == null
                || !this.CurrentStyleInfo.Equals(info))
            {
                // Only the three fields are set under the lock; the check before it and the event
                // after it are outside.
                lock (this.currentStyleLock)
                {
                    this.CurrentStyle = cardLayoutStyle;
                    this.CurrentStyleName = styleName;
                    this.CurrentStyleInfo = info;
                }

                // Notify listeners
                this.CardLayoutStyleChanged?.Invoke(this, info);

                return true;
            }

            return false;
        }

        //Intentionally left blank.
        /// <inheritdoc />
        public void LogStyleChangeAction(string styleName) { }
    }
}
