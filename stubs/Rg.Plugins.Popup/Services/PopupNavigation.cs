// Stand-in for Rg.Plugins.Popup (not served here): the stack of open popup pages.
// There is no screen here, so animations finish at once.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;

namespace Rg.Plugins.Popup.Services
{
    public class PopupNavigation
    {
        public static PopupNavigation Instance { get; } = new PopupNavigation();

        private readonly List<PopupPage> _stack = new List<PopupPage>();

        private PopupNavigation()
        {
        }

        public IReadOnlyList<PopupPage> PopupStack => _stack.AsReadOnly();

        public Task PushAsync(PopupPage page, bool animate = true)
        {
            // Pushing a page that is already on the stack adds it again here; Rg.Plugins.Popup
            // throws InvalidOperationException instead.
            _stack.Add(page);
            page.SendOpened();
            return Task.CompletedTask;
        }

        public Task PopAsync(bool animate = true)
        {
            if (_stack.Count == 0)
                return Task.FromException(new InvalidOperationException("No Page in PopupStack"));

            var page = _stack[_stack.Count - 1];
            _stack.RemoveAt(_stack.Count - 1);
            page.SendClosed();
            return Task.CompletedTask;
        }

        internal void Clear()
        {
            _stack.Clear();
        }
    }
}
