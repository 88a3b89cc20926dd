/*
 * Drives a single-window confirmation flow as a small state machine. The CurrentState setter
 * rewrites the main text and shows or hides the Yes/No, OK and to-default panels, and the button
 * handlers move between states. Yes on Top or ToDefault first asks SettingsManager.IsApplicable,
 * stores the SettingsMode to apply in the shared static SettingsManager.CurrentSettingsMode, and
 * moves to FinalConfirm. Yes on FinalConfirm passes that mode to SettingsManager.DoSetting and
 * shows Done or Failed. No and OK end the process, and the help hyperlink opens a URL taken from
 * resources.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace JaldeVik
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        // Fields
        private StateMainScreen _currentState;

        // Properties
        public StateMainScreen CurrentState
        {
            get { return this._currentState; }
            // Each of the six cases sets all three panels, so no visibility carries over from the
            // previous state. A value cast from an integer outside the enum skips the switch and
            // only updates the field.
            set
            {
                switch(value)
                {
                    case StateMainScreen.Top:
                        TextMain.Text = Properties.Resources.Message_Main_Top;
                        YesNoPanel.Visibility = Visibility.Visible;
                        OkPanel.Visibility = Visibility.Hidden;
                        // Only Top shows the to-default panel, which matches ToDefaultButton_Click
                        // acting only while the state is Top.
                        ToDefaultPanel.Visibility = Visibility.Visible;
                        break;

                    case StateMainScreen.FinalConfirm:
                        TextMain.Text = Properties.Resources.Message_Main_FinalConfirm;
                        YesNoPanel.Visibility = Visibility.Visible;
                        OkPanel.Visibility = Visibility.Hidden;
                        // The to-default panel is hidden here so the mode chosen before
                        // confirmation can no longer be switched.
                        ToDefaultPanel.Visibility = Visibility.Hidden;
                        break;

                    case StateMainScreen.Done:
                        TextMain.Text = Properties.Resources.Message_Main_Done;
                        YesNoPanel.Visibility = Visibility.Hidden;
                        OkPanel.Visibility = Visibility.Visible;
                        ToDefaultPanel.Visibility = Visibility.Hidden;
                        break;

                    case StateMainScreen.NA:
                        TextMain.Text = Properties.Resources.Message_Main_NA;
                        YesNoPanel.Visibility = Visibility.Hidden;
                        OkPanel.Visibility = Visibility.Visible;
                        ToDefaultPanel.Visibility = Visibility.Hidden;
                        break;

                    case StateMainScreen.Failed:
                        TextMain.Text = Properties.Resources.Message_Main_Failed;
                        YesNoPanel.Visibility = Visibility.Hidden;
                        OkPanel.Visibility = Visibility.Visible;
                        ToDefaultPanel.Visibility = Visibility.Hidden;
                        break;
                    case StateMainScreen.ToDefault:
                        TextMain.Text = Properties.Resources.Message_Main_ToDefault;
                        YesNoPanel.Visibility = Visibility.Visible;
                        OkPanel.Visibility = Visibility.Hidden;
                        ToDefaultPanel.Visibility = Visibility.Hidden;
                        break;
                }
                this._currentState = value;
            }
        }

        // Constructor
        public MainWindow()
        {
            InitializeComponent();
            // The field starts at Top, the enum's zero value, without the setter running. The
            // initial text and panel visibility therefore come from InitializeComponent.
            SettingsManager.CurrentSettingsMode = SettingsManager.SettingsMode.Preferred;
        }

        // Enum
        public enum StateMainScreen
        {
            Top,
            FinalConfirm,
            Done,
            NA,
            Failed,
            ToDefault
        }

        private void YesButton_Click(object sender, RoutedEventArgs e)
        {
            // Yes only acts in Top, ToDefault and FinalConfirm. In Done, NA and Failed the Yes/No
            // panel is hidden and the switch has no case for them.
            switch( this.CurrentState)
            {
                case StateMainScreen.Top: // チェックを開始する
                    if ( SettingsManager.IsApplicable() )
                    {
                        // Sets the static mode that the FinalConfirm branch later hands to
                        // DoSetting. That branch reads this field, not a local value.
                        SettingsManager.CurrentSettingsMode = SettingsManager.SettingsMode.Preferred;
                        this.CurrentState = StateMainScreen.FinalConfirm;
                    }
                    else
                    {
                        this.CurrentState = StateMainScreen.NA;
                    }
                    break;
                case StateMainScreen.ToDefault: // チェックを開始する
                    if (SettingsManager.IsApplicable())
                    {
                        // This branch differs from Top only in the mode it stores, so the same
                        // FinalConfirm screen goes on to apply the factory-default values.
                        SettingsManager.CurrentSettingsMode = SettingsManager.SettingsMode.FactoryDefault;
                        this.CurrentState = StateMainScreen.FinalConfirm;
                    }
                    else
                    {
                        this.CurrentState = StateMainScreen.NA;
                    }
                    break;
                case StateMainScreen.FinalConfirm:
                    // DoSetting returns true only if all three settings steps succeeded. It runs
                    // on the UI thread and blocks it while the powercfg runs complete.
                    if (SettingsManager.DoSetting(SettingsManager.CurrentSettingsMode))
                    {
                        this.CurrentState = StateMainScreen.Done;
                    }
                    else
                    {
                        this.CurrentState = StateMainScreen.Failed;
                    }
                    

                    break;
            }
        }

        private void NoButton_Click(object sender, RoutedEventArgs e)
        {
            // Environment.Exit(0) ends the process with exit code 0 right after the window closes,
            // whatever state the flow is in.
            this.Close();
            Environment.Exit(0);
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
            Environment.Exit(0);
        }

        private void ToDefaultButton_Click(object sender, RoutedEventArgs e)
        {
            // The guard keeps the to-default switch from acting in any other state, even if the
            // button is reached while its panel is hidden.
            if (this.CurrentState == StateMainScreen.Top )
            {
                this.CurrentState = StateMainScreen.ToDefault;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Keyboard focus starts on No, so pressing Space at once declines rather than starting
            // the change.
            NoButton.Focus();
        }

        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            // Click and TouchUp both open the same help URL from resources.
            JumpUrl(Properties.Resources.Message_Help_URL);
        }
        private void Hyperlink_TouchUp(object sender, TouchEventArgs e)
        {
            JumpUrl(Properties.Resources.Message_Help_URL);
        }

        private void Hyperlink_MouseEnter(object sender, MouseEventArgs e)
        {
            // The as-cast yields null for a sender that is not a Hyperlink, and such a sender is
            // ignored.
            var hyperlink = sender as Hyperlink;
            if (hyperlink == null)
            {
                return;
            }
            // Change to the color which you want
            hyperlink.Foreground = Brushes.Red;
        }
        private void Hyperlink_MouseLeave(object sender, MouseEventArgs e)
        {
            var hyperlink = sender as Hyperlink;
            if (hyperlink == null)
            {
                return;
            }
            // Set color to default color
            hyperlink.Foreground = new SolidColorBrush(Color.FromArgb(255, 0x56, 0x99, 0xDD));
        }

        private bool JumpUrl(string Url)
        {
            // Returns true once Process.Start returns without throwing; any exception is swallowed
            // and gives false. The callers ignore the result.
            var ret = false;
            try
            {
                Process.Start(Properties.Resources.Message_Help_URL);
                ret = true;
            }
            catch
            {
            }
            return ret;
        }
    }
}
