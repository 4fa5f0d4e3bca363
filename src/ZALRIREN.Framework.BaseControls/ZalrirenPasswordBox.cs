/*
 * Shows a text box whose Text holds only mask characters while the real password lives in
 * _backValue. Every change to Text passes a coerce callback that pulls a typed character out of
 * the masked text and inserts it into _backValue; Delete and Backspace edit _backValue in
 * OnPreviewKeyDown before the text changes. The template toggle PART_ViewButton swaps Text to the
 * plain password, and such internal swaps run inside InternalUpdateText so the callback lets them
 * through. Copy, cut, paste, drop, context menu and input method are turned off.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace ZALRIREN.Framework.BaseControls
{
    public sealed class ZalrirenPasswordBox : ZalrirenBaseTextBox
    {
        #region Fields

        /// <summary>
        /// Set while the control assigns Text itself, so OnTextCoerceValue returns the value
        /// untouched.
        /// </summary>
        bool _isUpdatingTextInternal;
        /// <summary>
        /// True while the plain password is shown; then Text and _backValue hold the same string.
        /// </summary>
        bool _isVisible;
        /// <summary>
        /// Key and selection are captured at key-down, before the edit, for the coerce callback and
        /// the delete helpers.
        /// </summary>
        Key _lastKey = Key.None;
        int _selectionStart;
        int _selectionLength;
        private ToggleButton _btnView;


        #endregion Fields

        #region Properties

        #region PasswordChar

        public static readonly DependencyProperty PasswordCharProperty =
            DependencyProperty.Register("PasswordChar", typeof(char), typeof(ZalrirenPasswordBox),
                                        new PropertyMetadata('●'));

        public char PasswordChar
        {
            get { return (char)GetValue(PasswordCharProperty); }
            set { SetValue(PasswordCharProperty, value); }
        }

        #endregion PasswordChar

        #endregion Properties

        #region Constructro and distructor

        static ZalrirenPasswordBox()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenPasswordBox),
                                                                      new FrameworkPropertyMetadata(
                                                                          typeof(ZalrirenPasswordBox)));

            TextProperty.OverrideMetadata(typeof(ZalrirenPasswordBox),
                                          new FrameworkPropertyMetadata(string.Empty,
                                                                        FrameworkPropertyMetadataOptions.None, null,
                                                                        TextCoerceValueCallback));

            // Coerce callbacks force ContextMenu to null and AllowDrop to false, whatever value is
            // set later.
            ContextMenuProperty.OverrideMetadata(typeof(ZalrirenPasswordBox),
                                                 new FrameworkPropertyMetadata(null, null,
                                                                               (o, value) => null));

            AllowDropProperty.OverrideMetadata(typeof(ZalrirenPasswordBox),
                              new FrameworkPropertyMetadata(false, null,
                                                            (o, value) => false));
        }

        private static object TextCoerceValueCallback(DependencyObject d, object baseValue)
        {
            return ((ZalrirenPasswordBox)d).OnTextCoerceValue(baseValue as string);
        }

        public ZalrirenPasswordBox()
        {
            InputMethod.SetIsInputMethodEnabled(this, false);
            ContextMenu = null;
            AllowDrop = false;
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        #endregion

        #region EventHandlers

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            DataObject.RemoveCopyingHandler(this, CopyHandler);
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            DataObject.AddCopyingHandler(this, CopyHandler);
        }

        /// <summary>
        /// Cancels every copy of the box's content; attached on load and removed on unload.
        /// </summary>
        private static void CopyHandler(object sender, DataObjectCopyingEventArgs e)
        {
            e.CancelCommand();
        }

        /// <summary>
        /// Swaps Text between plain password and mask to match the toggle, saving and restoring the
        /// caret index around the swap.
        /// </summary>
        private void BtnViewOnClick(object sender, RoutedEventArgs e)
        {
            _isVisible = _btnView.IsChecked.GetValueOrDefault();
            int caret = CaretIndex;
            InternalUpdateText(() => Text = _isVisible ? _backValue : GetMask(_backValue.Length, PasswordChar));
            CaretIndex = caret;
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Text assignments inside the action skip the masking logic because the flag is set around
        /// them.
        /// </summary>
        void InternalUpdateText(Action action)
        {
            _isUpdatingTextInternal = true;
            if (action != null)
                action();
            _isUpdatingTextInternal = false;
        }

        void SetBtnViewAvailable(bool available)
        {
            _btnView.IsEnabled = available;
        }

        /// <summary>
        /// Ctrl+C, Ctrl+V and Ctrl+X are swallowed when Control is the only modifier; while masked,
        /// Delete or Backspace with Control held is swallowed too.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            _lastKey = e.Key;
            _selectionStart = SelectionStart;
            _selectionLength = SelectionLength;
            switch (e.Key)
            {
                case Key.C:
                    if (e.KeyboardDevice.Modifiers == ModifierKeys.Control)
                    {
                        e.Handled = true;
                        return;
                    }
                    break;
                case Key.V:
                    if (e.KeyboardDevice.Modifiers == ModifierKeys.Control)
                    {
                        e.Handled = true;
                        return;
                    }
                    break;
                case Key.X:
                    if (e.KeyboardDevice.Modifiers == ModifierKeys.Control)
                    {
                        e.Handled = true;
                        return;
                    }
                    break;
                case Key.Delete:
                    if (!_isVisible && (e.KeyboardDevice.Modifiers & ModifierKeys.Control) != 0)
                    {
                        e.Handled = true;
                        return;
                    }
                    OnPreviewDelete();
                    break;
                case Key.Back:
                    if (!_isVisible && (e.KeyboardDevice.Modifiers & ModifierKeys.Control) != 0)
                    {
                        e.Handled = true;
                        return;
                    }
                    OnPreviewBack();
                    break;
            }
            base.OnPreviewKeyDown(e);
        }

        /// <summary>
        /// Leaving the box hides the password again: the toggle is unchecked and disabled and Text
        /// becomes a mask of the current length.
        /// </summary>
        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnLostKeyboardFocus(e);

            SetBtnViewAvailable(false);

            _btnView.IsChecked = false;
            _isVisible = false;
            int caret = CaretIndex;
            InternalUpdateText(() => Text = GetMask(_backValue.Length, PasswordChar));
            CaretIndex = caret;
        }

        /// <summary>
        /// The view toggle is enabled only here on an empty box or when the coerce callback sees
        /// the text emptied, so revealing works for a password typed from empty. The template must
        /// supply PART_ViewButton, since these handlers use _btnView unchecked.
        /// </summary>
        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnGotKeyboardFocus(e);

            if (Text == string.Empty)
            {
                SetBtnViewAvailable(true);
            }
        }

        /// <summary>
        /// Returns the plain password encrypted by AesHelper as Base64; Decode reverses it.
        /// </summary>
        public string GetSecurePassword()
        {
            return AesHelper.Encrypt(_backValue);
        }

        public static string Decode(string securePassword)
        {
            return AesHelper.Decrypt(securePassword);
        }

        /// <summary>
        /// Calls are kept only where the calling code defines DEBUG. Sets the password directly,
        /// masks it with the caret at the end, and leaves the toggle unchecked and disabled.
        /// </summary>
        [Conditional("DEBUG")]
        public void SetDebugPassword(string password)
        {
            if (string.IsNullOrEmpty(password))
                return;
            _backValue = password;
            InternalUpdateText(() =>
            {
                Text = GetMask(_backValue.Length, PasswordChar);
                CaretIndex = _backValue.Length;
            });
            SetBtnViewAvailable(false);
            _btnView.IsChecked = false;
            _isVisible = false;
        }

        /// <summary>
        /// While masked, removes the selection or the character before the caret from _backValue;
        /// at caret 0 with no selection nothing changes. Delete below does the same for the
        /// character at the caret.
        /// </summary>
        void OnPreviewBack()
        {
            if (_isVisible) return;
            if (_selectionLength > 0)
            {
                _backValue = _backValue.Remove(SelectionStart, SelectionLength);
                return;
            }
            if (CaretIndex - 1 >= 0)
            {
                _backValue = _backValue.Remove(CaretIndex - 1, 1);
            }
        }

        void OnPreviewDelete()
        {
            if (_isVisible) return;
            if (_selectionLength > 0)
            {
                _backValue = _backValue.Remove(SelectionStart, SelectionLength);
                return;
            }
            if (CaretIndex < _backValue.Length)
            {
                _backValue = _backValue.Remove(CaretIndex, 1);
            }
        }

        #endregion Private Method

        #region Override Method

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The toggle is made unfocusable so clicking it leaves keyboard focus in the box.
            _btnView = Template.FindName("PART_ViewButton", this) as ToggleButton;
            if (_btnView != null)
            {
                _btnView.Focusable = false;
                _btnView.Click += BtnViewOnClick;
            }
        }

        #endregion Override Method

        #region CoerceValueCallBack

        private string _backValue = string.Empty;

        /// <summary>
        /// Order matters: internal assignments pass through, visible mode stores the plain text,
        /// empty text re-enables the toggle, text already shortened by Delete or Backspace is kept
        /// once, and anything else is read as one typed character.
        /// </summary>
        object OnTextCoerceValue(string baseValue)
        {
            if (_isUpdatingTextInternal)
                return baseValue;
            if (_isVisible)
            {
                _backValue = baseValue;
                return baseValue;
            }
            if (baseValue == string.Empty)
            {
                SetBtnViewAvailable(true);
            }
            if ((_lastKey == Key.Delete) || (_lastKey == Key.Back))
            {
                _lastKey = Key.None;
                return baseValue;
            }
            return UpdatePasswordByMask(baseValue);
        }

        object UpdatePasswordByMask(string baseValue)
        {
            if (string.IsNullOrEmpty(baseValue))
            {
                _backValue = string.Empty;
                return string.Empty;
            }
            // Text of mask characters only, with no new character, is replaced by a mask of the
            // current password length.
            if (baseValue.Trim(PasswordChar).Length == 0)
                return GetMask(_backValue.Length, PasswordChar);
            var newchar = ParseNewChar(baseValue);
            // Example: _backValue "ab", caret after typed c in "●●c" is 3; 3 - 1 equals the length
            // 2, so c is appended and a mask of three is returned.
            int caret = DeleteSelectionOfBackValue();
            if (_backValue.Length == caret - 1)
            {
                _backValue += newchar.ToString();
            }
            else
            {
                _backValue = _backValue.Insert(caret - 1, newchar.ToString());
            }
            return GetMask(baseValue?.Length ?? 0, PasswordChar);
        }

        /// <summary>
        /// Example: "abcd" with start 1 and length 2 selected, typing x leaves "ad" and returns 2,
        /// so x is inserted at index 1 giving "axd".
        /// </summary>
        int DeleteSelectionOfBackValue()
        {
            if (_selectionLength == 0)
                return CaretIndex;
            _backValue = _backValue.Remove(_selectionStart, _selectionLength);
            return _selectionStart + 1;
        }

        /// <summary>
        /// Captures the one character that is not PasswordChar; text with two or more such
        /// characters fails to match and throws.
        /// </summary>
        char ParseNewChar(string baseValue)
        {
            var escapedChar = Regex.Escape(PasswordChar.ToString());
            var regex = new Regex(string.Format("^{0}*(.?){1}*$", escapedChar, escapedChar));
            var match = regex.Match(baseValue);
            if (!match.Success)
                throw new Exception("Can not input password in a invalid way");
            return match.Groups[1].Value[0];
        }

        /// <summary>
        /// Builds count copies of ch; zero or a negative count gives an empty string.
        /// </summary>
        static string GetMask(int count, char ch)
        {
            string mask = "";
            while (count-- > 0)
                mask += ch.ToString();
            return mask;
        }

        #endregion
    }
}
