/*
 * Keeps two side-by-side WebView panes in step. When one pane sends a sheetActivated or
 * containerScrolled message, the same action is scripted into the other pane. The last forwarded
 * scroll position is stored for both panes, so a pane reporting the position it was just moved to
 * is not echoed back. Other message types are ignored.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Garletor.FileTypeSupport.Filters.PreviewCommon.WinUi.WebView;

namespace Garletor.FileTypeSupport.Filters.Visio.Preview
{
    internal class VisioSideBySidePreviewControl : WebView2SideBySidePreviewControl
    {
        /// <summary>
        /// Both fields always receive the same values, because every forwarded scroll sets them
        /// together.
        /// </summary>
        private ScrollPosition _lastLeftScroll = new ScrollPosition();
        private ScrollPosition _lastRightScroll = new ScrollPosition();

        protected override void HandleCustomMessageForWebViewLeft(string type, JObject message)
        {
            switch (type)
            {
                case "sheetActivated":
                    OnSheetActivated(message, (scriptText) => ExecuteScriptOnWebViewRight(scriptText));
                    break;

                case "containerScrolled":
                    OnContainerScrolled(message, _lastLeftScroll, (scriptText) => ExecuteScriptOnWebViewRight(scriptText));
                    break;
            }
        }

        protected override void HandleCustomMessageForWebViewRight(string type, JObject message)
        {
            switch (type)
            {
                case "sheetActivated":
                    OnSheetActivated(message, (scriptText) => ExecuteScriptOnWebViewLeft(scriptText));
                    break;

                case "containerScrolled":
                    OnContainerScrolled(message, _lastRightScroll, (scriptText) => ExecuteScriptOnWebViewLeft(scriptText));
                    break;
            }
        }

        private void OnSheetActivated(JObject message, Action<string> executeScript)
        {
            var sheetName = message["name"].Value<string>();
            // JsonConvert.ToString yields a quoted, escaped JavaScript string literal, and a null
            // name is sent as an empty string.
            executeScript($"activateSheet({JsonConvert.ToString(sheetName ?? string.Empty)});");
        }

        private void OnContainerScrolled(JObject message, ScrollPosition currentContainerScrollPosition, Action<string> executeScript)
        {
            var scrollLeft = message["scrollLeft"].Value<int>();
            var scrollTop = message["scrollTop"].Value<int>();

            // If the left pane scrolls to (0, 120), both stored positions become (0, 120) and the
            // right pane is scripted. The right pane then reports (0, 120), which matches its
            // stored value, so nothing is sent back.
            if (currentContainerScrollPosition.Equals(scrollLeft, scrollTop))
            {
                return;
            }

            SetCurrentScrollPosition(scrollLeft, scrollTop);
            // The script takes top before left.
            executeScript($"scrollContainer({scrollTop}, {scrollLeft});");
        }

        private void SetCurrentScrollPosition(int scrollLeft, int scrollTop)
        {
            _lastRightScroll.Set(scrollLeft, scrollTop);
            _lastLeftScroll.Set(scrollLeft, scrollTop);
        }
    }
}
