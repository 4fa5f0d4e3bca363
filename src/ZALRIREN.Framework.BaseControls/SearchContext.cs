using System;
using System.Collections;
using System.Linq;
using System.Threading;
using ZALRIREN.Framework.BaseControls.Media;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// Runs a source provider's filter off the UI thread. A new search cancels the one before it;
    /// when the text only grows, the last result is refined locally instead of searching again.
    /// </summary>
    internal class SearchContext
    {
        private readonly ISourceProvider _provider;
        private TaskWrapper<IEnumerable> _task;
        private string _lastText;
        private IEnumerable _lastResult;

        public SearchContext(ISourceProvider provider)
        {
            _provider = provider;
        }

        /// <summary>
        /// The result is listed before completed is called, so lazy filters also run off the UI
        /// thread; completed gets the token of its search, which is cancelled once a newer search
        /// starts.
        /// </summary>
        public void AddFilterTask(string text, Action<IEnumerable, CancellationToken> completed)
        {
            // Without a provider nothing runs and completed is never called.
            if (_provider == null) return;
            text = text ?? string.Empty;

            // The older search is cancelled without waiting. If the cancel lands before its
            // continuation, its completed never runs.
            _task?.TryCancelWithoutWaiting();
            var task = new TaskWrapper<IEnumerable>();
            _task = task;

            // Refines only when the new text extends the last one under the provider's comparison:
            // "ab" after "a" filters the last result; "b" after "a", or any text after an empty
            // one, searches everything.
            var refine = _lastResult != null && !string.IsNullOrEmpty(_lastText)
                         && text.StartsWith(_lastText, _provider.StringComparison);
            // Captured so the job refines the result that was current when it started.
            var exists = _lastResult;
            task.Run(token =>
            {
                var result = (refine ? _provider.Filter(text, exists) : _provider.Filter(text))?.Cast<object>().ToList();
                // A cancelled search leaves the last text and result unchanged.
                if (!token.IsCancellationRequested)
                {
                    _lastText = text;
                    _lastResult = result;
                }
                return result;
            }, (token, result) => completed(result, token));
        }

        /// <summary>
        /// Keeps the items whose text contains the given text; used by searchers without a
        /// provider, which filter their own items.
        /// </summary>
        public static IEnumerable FilterLocal(IEnumerable items, string text, Func<object, string> getText)
        {
            // Empty text keeps every item, in a new list.
            if (string.IsNullOrEmpty(text)) return items.Cast<object>().ToList();
            return items.Cast<object>()
                .Where(item => (getText(item) ?? string.Empty).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                .ToList();
        }
    }
}
