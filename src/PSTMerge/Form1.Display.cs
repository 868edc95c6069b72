/*
 * Partial Form1 code that drives what the wizard window shows. The title and mode text depend on
 * the activation check. The Next and Back buttons are turned off while work runs and back on
 * afterwards. The progress label shows the running message count and the last folder path. At the
 * end of a run the output folder is opened and the wizard moves on. ShowSourceDetails displays the
 * LimitMode value that ApplyWindowTitle assigns.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using Aspose.Email.Storage.Pst;
using AdvancedWizardControl.Wizard;

namespace PSTMerge
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Signature for progress callbacks: a subject, a status text and a completion percentage.
        /// </summary>
        public delegate void ProgressDelegate(string subject, string status, int percentDone);

        private delegate void SetControlTextDelegate(Control target, string value);

          /// <summary>
          /// Picks both the mode text and the title suffix from the activation result. An exception
          /// is shown in a message box rather than rethrown, so LimitMode may be set even when the
          /// title is not.
          /// </summary>
          void ApplyWindowTitle()
        {
            if (software_activation())
            {
                try
                {
                    LimitMode = LocalizedStrings.StringLookup.UnA6sZ8Wp5(8490);
                    this.Text = product.pd_title + LocalizedStrings.StringLookup.UnA6sZ8Wp5(8502) + product.pd_version;
                }
                catch (Exception x)
                {
                    MessageBox.Show(x.Message);
                }
            }
            else
            {
                try
                {
                    LimitMode = LocalizedStrings.StringLookup.UnA6sZ8Wp5(8398);
                    this.Text = product.pd_title + LocalizedStrings.StringLookup.UnA6sZ8Wp5(8540) + product.pd_version;
                }
                catch (Exception x)
                {
                    MessageBox.Show(x.Message);
                }
            }
        }

        private static void OnFormClosedPrimary(object sender, FormClosedEventArgs e)
        {
        }

          void DisableActionButtons()
        {
            this.NextButton.Enabled = false;
            this.BackButton.Enabled = false;
        }

          /// <summary>
          /// Unlike its counterpart, this also hides progressLabel, so the count text vanishes once
          /// the buttons return.
          /// </summary>
          void EnableActionButtons()
        {
            this.NextButton.Enabled = true;
            this.BackButton.Enabled = true;
            this.progressLabel.Visible = false;
        }

          void UpdateCountLabel()
        {
            // Forces an immediate repaint so the label updates even while the UI thread is busy
            // with work.
            ProgressLabel.Text = LocalizedStrings.StringLookup.UnA6sZ8Wp5(17644) + MessageCount + LocalizedStrings.StringLookup.UnA6sZ8Wp5(17662) + LastFolderPath;
            ProgressLabel.Refresh();
        }

          void RefreshCountLabel()
        {
            ProgressLabel.Text = LocalizedStrings.StringLookup.UnA6sZ8Wp5(17644) + MessageCount + LocalizedStrings.StringLookup.UnA6sZ8Wp5(17662) + LastFolderPath;
            ProgressLabel.Refresh();
        }

          /// <summary>
          /// Locks navigation while the target folder and upper-cased mode are shown.
          /// </summary>
          void ShowSourceDetails()
        {
            NextButton.Enabled = false;
            BackButton.Enabled = false;
            TargetLabel.Text = OutputFolder;
            StageLabel.Text = LimitMode.ToUpper();
        }

          void OpenOutputFolder()
        {
            try
            {
                // A failure to open the folder is swallowed, so the wizard still advances below.
                System.Diagnostics.Process.Start(OutputFolder);
            }
            catch (System.ComponentModel.Win32Exception)
            {
            }
            Wizard.ClickNext();
            NextButton.Text = LocalizedStrings.StringLookup.UnA6sZ8Wp5(17790);
            ResultLabel.Text = LocalizedStrings.StringLookup.UnA6sZ8Wp5(17806);
            NextButton.Enabled = true;
            BackButton.Enabled = false;
        }

        private void BeginTreeUpdate()
        {
            // Must be balanced by EndTreeUpdate, or the tree stops repainting.
            folderTree.BeginUpdate();
        }

        private void EndTreeUpdate()
        {
            folderTree.EndUpdate();
        }

        private static void OnFormClosedSecondary(object sender, FormClosedEventArgs e)
        {
        }

        private static void OnFormClosedTertiary(object sender, FormClosedEventArgs e)
        {
        }
    }
}
