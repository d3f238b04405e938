using System;
using System.Collections.Generic;

namespace Shared.Core.Infrastructure.Layout
{
    public interface ICardLayoutStyleManager
    {
        /// <summary>
        /// Raised when the current style or its layout type changes.
        /// </summary>
        event EventHandler<CardLayoutStyleInfo> CardLayoutStyleChanged;

        string CurrentStyleName { get; }

        CardLayoutStyleInfo CurrentStyleInfo { get; }

        ICardLayoutStyle CurrentStyle { get; }

        IEnumerable<ICardLayoutStyle> SupportedStyles { get; }

        bool IsInitialized { get; }

        int CountOfStyles { get; }

        void Initialize();

        void SetCurrentStyle(string styleName, bool setByUser);

        bool UpdateStyle();

        void RegisterCardLayoutStyle(ICardLayoutStyle cardLayoutStyle);

        void LogStyleChangeAction(string styleName);
    }
}
