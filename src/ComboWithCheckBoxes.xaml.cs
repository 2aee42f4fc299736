/*
 * A drop-down of checkable drives. Assigning ItemsSource through its CLR setter wraps each
 * DriveInfo in a DriveInfoExt that starts unchecked. It hands that list to the inner combo and
 * stores it in the dependency property. Text is rebuilt from the checked entries on every checkbox
 * click, falling back to DefaultText when none are checked.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace YARDManager
{
    /// <summary>
    /// Pairs a drive with a checked flag for one checkbox row; Name and ToString both return the
    /// drive's root name.
    /// </summary>
    class DriveInfoExt
    {
        private DriveInfo di;

        public DriveInfo Di
        {
            get { return di; }
            set { di = value; }
        }
        private bool isSelected;

        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; }
        }

        public string Name
        {
            get
            {
                // Di must be set before Name or ToString is read.
                return di.Name;
            }
        }

        public override string ToString()
        {
            return Di.Name;
        }
    }
    /// <summary>
    /// Logica di interazione per ComboWithCheckBoxes.xaml
    /// </summary>
    public partial class ComboWithCheckBoxes : UserControl
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(object), typeof(ComboWithCheckBoxes),
            new UIPropertyMetadata(null));

        public object ItemsSource
        {
            get { return GetValue(ItemsSourceProperty); }
            // A XAML binding sets the dependency property directly and skips this conversion; only
            // code that assigns the property gets the wrapping.
            set
            {
                var transFormed = new List<DriveInfoExt>();
                // Every element must be a DriveInfo, or the cast throws; a null value throws when
                // enumerated.
                foreach (var v in (IEnumerable)value)
                {
                    var newDIE = new DriveInfoExt();
                    newDIE.Di = (DriveInfo)v;
                    newDIE.IsSelected = false;
                    transFormed.Add(newDIE);
                }
                CheckableCombo.ItemsSource = transFormed;
                // The stored value is the wrapped list, so reading ItemsSource returns
                // DriveInfoExt items, not the original drives.
                SetValue(ItemsSourceProperty, transFormed);
                SetText();
            }
        }

        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(ComboWithCheckBoxes),
            new UIPropertyMetadata(string.Empty));

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public static readonly DependencyProperty DefaultTextProperty =
            DependencyProperty.Register("DefaultText", typeof(string), typeof(ComboWithCheckBoxes),
            new UIPropertyMetadata(string.Empty));

        public string DefaultText
        {
            get { return (string)GetValue(DefaultTextProperty); }
            set { SetValue(DefaultTextProperty, value); }
        }

        public ComboWithCheckBoxes()
        {
            this.InitializeComponent();
        }

        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            SetText();
        }

        /// <summary>
        /// Joins the names of the checked items with no separator; checking C:\ and D:\ gives
        /// "C:\D:\", and with nothing checked Text becomes DefaultText.
        /// </summary>
        private void SetText()
        {
            this.Text = string.Empty;
            foreach (var item in CheckableCombo.Items)
            {
                // The cast relies on the combo's items having come from the ItemsSource setter.
                if (((DriveInfoExt)item).IsSelected)
                {
                    this.Text += item.ToString();
                }
            }
            if (string.IsNullOrEmpty(this.Text))
            {
                this.Text = this.DefaultText;
            }
        }
    }
}
