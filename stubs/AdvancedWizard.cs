// Stand-in for the AdvancedWizardControl library, which can't be had here: a control that shows one
// page of a wizard at a time, with only the members that PSTMerge calls.
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using AdvancedWizardControl.EventArguments;
using AdvancedWizardControl.WizardPages;

namespace AdvancedWizardControl.WizardPages
{
    public class AdvancedWizardPage : Panel
    {
    }
}

namespace AdvancedWizardControl.EventArguments
{
    public class WizardEventArgs : EventArgs
    {
        public WizardEventArgs(int currentPageIndex)
        {
            CurrentPageIndex = currentPageIndex;
            AllowPageChange = true;
        }

        /// <summary>The index of the page being left.</summary>
        public int CurrentPageIndex { get; }

        public bool AllowPageChange { get; set; }
    }
}

namespace AdvancedWizardControl.Wizard
{
    public class AdvancedWizard : Control
    {
        private int currentIndex;

        public AdvancedWizard()
        {
            WizardPages = new WizardPageCollection(this);
        }

        public WizardPageCollection WizardPages { get; }

        /// <summary>Raised before leaving a page forwards; a handler may forbid the move.</summary>
        public event EventHandler<WizardEventArgs> Next;

        /// <summary>Raised instead of Next on the last page.</summary>
        public event EventHandler Finish;

        public void ClickNext()
        {
            if (currentIndex >= WizardPages.Count - 1)
            {
                Finish?.Invoke(this, EventArgs.Empty);
                return;
            }
            WizardEventArgs args = new WizardEventArgs(currentIndex);
            Next?.Invoke(this, args);
            if (args.AllowPageChange)
                ShowPage(currentIndex + 1);
        }

        public void ClickBack()
        {
            if (currentIndex > 0)
                ShowPage(currentIndex - 1);
        }

        internal void ShowPage(int index)
        {
            currentIndex = index;
            for (int i = 0; i < WizardPages.Count; i++)
                WizardPages[i].Visible = i == index;
        }
    }

    public class WizardPageCollection : Collection<AdvancedWizardPage>
    {
        private readonly AdvancedWizard owner;

        internal WizardPageCollection(AdvancedWizard owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, AdvancedWizardPage page)
        {
            base.InsertItem(index, page);
            page.Dock = DockStyle.Fill;
            owner.Controls.Add(page);
            owner.ShowPage(0);
        }
    }
}
