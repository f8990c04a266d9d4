/*
 * Drives one three-page wizard through its buttons and Next, checking that a page's verify handler
 * can keep the wizard on that page, that BeforeSwitchPages can redirect the target index, and that
 * Finish and Back behave on the last page.
 */
using System;
using Torrerix.Base.Wizard;
using Xunit;

namespace Tests.Editor
{
    /// <summary>The wizard control of Torrerix.Base that the Studio's wizards are built on.</summary>
    public class WizardTests
    {
        [Fact]
        public void MovesBetweenPagesUnlessAPageOrHandlerRefuses()
        {
            using (Wizard wizard = new Wizard())
            {
                WizardPage welcome = new WizardPage(), name = new WizardPage(), finish = new WizardPage();
                welcome.Style = WizardPageStyle.Welcome;
                finish.Style = WizardPageStyle.Finish;
                wizard.Pages.AddRange(new[] { welcome, name, finish });
                bool nameValid = false, finished = false;
                name.OnVerifyPage += (s, e) => e.Cancel = !nameValid;
                wizard.Finish += (s, e) => finished = true;

                // Welcome has no verify handler, so the first Next reaches the name page.
                wizard.NextButton.PerformClick();
                Assert.Same(name, wizard.SelectedPage);
                // nameValid is still false, so the verify handler cancels and the page stays.
                wizard.NextButton.PerformClick();
                Assert.Same(name, wizard.SelectedPage);

                nameValid = true;
                // Turns the move to index 2 into index 0, so Next lands on welcome; the handler is
                // removed right after.
                Wizard.BeforeSwitchPagesEventHandler back = (s, e) => { if (e.NewIndex == 2) e.NewIndex = 0; };
                wizard.BeforeSwitchPages += back;
                wizard.NextButton.PerformClick();
                Assert.Same(welcome, wizard.SelectedPage);
                wizard.BeforeSwitchPages -= back;

                wizard.Next();
                wizard.Next();
                Assert.Same(finish, wizard.SelectedPage);
                Assert.False(wizard.NextButton.Enabled);
                wizard.FinishButton.PerformClick();
                Assert.True(finished);
                // From the finish page, Back returns to the page before it.
                wizard.BackButton.PerformClick();
                Assert.Same(name, wizard.SelectedPage);
            }
        }
    }
}
