/*
 * Provides a selector whose template supplies two repeat buttons that step SelectedIndex up or
 * down through Items, stopping at the ends instead of wrapping. Each time a template is applied,
 * OnApplyTemplate looks the buttons up by part name and wires their Click events to the step
 * handlers. The static constructor points the control at its default style, which is where that
 * template comes from.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;

namespace IXDAZO.Helper
{
    /// <summary>
    /// The template is expected to name two RepeatButtons with these part names; a missing part
    /// only disables that direction.
    /// </summary>
    [TemplatePart(Name = UpButtonPart, Type = typeof(System.Windows.Controls.Primitives.RepeatButton))]
    [TemplatePart(Name = DownButtonPart, Type = typeof(System.Windows.Controls.Primitives.RepeatButton))]
    public class DomainUpDown : System.Windows.Controls.Primitives.Selector
    {
        #region privateメソッド
        #region パーツの定義
        private const string UpButtonPart = "UpButtonPart";
        private const string DownButtonPart = "DownButtonPart";
        #endregion // パーツの定義

        #region 内部変数
        private System.Windows.Controls.Primitives.RepeatButton _upButton;
        private System.Windows.Controls.Primitives.RepeatButton _downButton;
        static DomainUpDown()
        {
            // このコントロールのプロパティに Style が Style プロパティで指定されていない場合に
            // FindResource によって Style が検索されるよう初期化します。
            // この Style はこのコントロールに対する StaticResource キーとして作用する共通言語ランタイム (CLR) 
            // (コード ビハインド) 型です。
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(DomainUpDown),
                new FrameworkPropertyMetadata(typeof(DomainUpDown)));
        }
        #endregion //内部変数

        #region コントロールをオーバーライドする
        #region void OnApplyTemplate()
        public override void OnApplyTemplate()
        {

            base.OnApplyTemplate();
            // Unhooking the previous template's buttons first means a reapplied template leaves no
            // handlers attached to old buttons and never subscribes the same button twice.
            if (_upButton != null)
            {
                _upButton.Click -= UpExecute;
            }
            if (_downButton != null)
            {
                _downButton.Click -= DownExecute;
            }
            // A template lacking the part, or giving it a type other than RepeatButton, leaves the
            // field null and no handler is attached for that direction.
            _upButton = GetTemplateChild(UpButtonPart) as RepeatButton;
            if (_upButton != null)
            {
                _upButton.Click += UpExecute;
            }
            _downButton = GetTemplateChild(DownButtonPart) as RepeatButton;
            if (_downButton != null)
            {
                _downButton.Click += DownExecute;
            }
        }
        #endregion //void OnApplyTemplate()
        #endregion //コントロールをオーバーライドする
        #endregion //privateメソッド

        #region 内部関数
        /// <summary>
        /// Clamps at the last item: with 3 items and index 2, 3 becomes 2 again. With nothing
        /// selected (-1) it selects index 0; with no items, Count - 1 gives -1, so the selection
        /// stays cleared.
        /// </summary>
        private void UpExecute(object sender, RoutedEventArgs e)
        {
            int newIndex = this.SelectedIndex + 1;
            if (newIndex >= this.Items.Count)
            {
                newIndex = this.Items.Count - 1;
            }
            this.SelectedIndex = newIndex;
        }

        /// <summary>
        /// Clamps at the first item: from index 0, -1 becomes 0, and from no selection (-1), -2
        /// also becomes 0.
        /// </summary>
        private void DownExecute(object sender, RoutedEventArgs e)
        {
            int newIndex = this.SelectedIndex - 1;
            if(newIndex <= -1)
            {
                newIndex = 0;
            }
            this.SelectedIndex = newIndex;
        }
        #endregion
    }
}
