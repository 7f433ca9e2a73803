/*
 * Shows a dialog window for entering the company name, address, TIN and registration number, with
 * its labels and buttons filled through TextConversion.Translate once the window loads. Approve
 * checks the fields in a fixed order (any empty field, then the TIN length, then the registration
 * number length). It shows a coloured message and stops at the first failure. Only when the
 * entered values differ from AppConfigSettings does it call UpdateCompanyData. The dialog result
 * is true for accepted data and false for skipped entry. Numeric boxes filter typed characters
 * through Operations.IsTextNumeric.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace ArchiveBook
{
    /// <summary>
    /// Interaction logic for CompanyDataEntryPanel.xaml
    /// </summary>
    public partial class CompanyDataEntryPanel : Window
    {
        public CompanyDataEntryPanel()
        {
            InitializeComponent();
            // Starts fully transparent so the window is not seen until Window_Loaded has set the
            // translated texts and focus.
            Opacity = 0;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            CompanyDataEntryPanelTitle.Text = TextConversion.Translate("Podaci firme");
            CompanyNameLabel.Text = TextConversion.Translate("Naziv firme:");
            AddressLabel.Text = TextConversion.Translate("Adresa:");
            TINLabel.Text = TextConversion.Translate("Poreski identifikacioni broj (PIB):");
            UIdLabel.Text = TextConversion.Translate("Matični broj (MB):");
            CoApproveButton.Content = TextConversion.Translate("Unos");
            CoCancelButton.Content = TextConversion.Translate("Preskoči");

            // Clears any earlier message; white is the neutral colour, while errors use coral or
            // yellow.
            CoMessenger.Text = "";
            CoMessenger.Foreground = Brushes.White;

            // Focus goes to the first empty field in form order; if all four are filled, focus is
            // left unchanged.
            if (txtboxCompanyName.Text == "")
                txtboxCompanyName.Focus();
            else if (txtboxAddress.Text == "")
                txtboxAddress.Focus();
            else if (txtboxTin.Text == "")
                txtboxTin.Focus();
            else if (txtboxUiD.Text == "")
                txtboxUiD.Focus();

            Opacity = 100;
        }

        private void CoApproveButton_Click(object sender, RoutedEventArgs e)
        {
            if (txtboxCompanyName.Text == "" || txtboxAddress.Text == "" || txtboxTin.Text == "" || txtboxUiD.Text == "")
            {
                CoMessenger.Text = TextConversion.Translate("Sva četiri polja moraju biti ispunjeni.");
                CoMessenger.Foreground = Brushes.Coral;
                return;
            }

            // Only a minimum length is enforced: an eight-character TIN is rejected, while nine or
            // more pass this check.
            if (txtboxTin.Text.Length < 9)
            {
                CoMessenger.Text = TextConversion.Translate("Validan PIB se sastoji od devet cifara.");
                CoMessenger.Foreground = Brushes.Yellow;
                return;
            }

            if (txtboxUiD.Text.Length < 8)
            {
                CoMessenger.Text = TextConversion.Translate("Matični broj se sastoji od 8 cifara.");
                CoMessenger.Foreground = Brushes.Yellow;
                return;
            }

            // Saving is skipped when all four values already match the stored settings, and that
            // path still returns true.
            if (AppConfigSettings.FullCompanyName != txtboxCompanyName.Text || AppConfigSettings.FullAddress != txtboxAddress.Text || AppConfigSettings.ExactTIN != txtboxTin.Text || AppConfigSettings.RegId != txtboxUiD.Text)
            {
                if (!AppConfigSettings.UpdateCompanyData(txtboxCompanyName.Text, txtboxAddress.Text, txtboxTin.Text, txtboxUiD.Text))
                {
                    // On a failed save the result stays unset and the window remains open so the
                    // user can try again.
                    DialogResult = null;
                    MessageBox.Show("Došlo je do greške tokom snimanja podataka.", "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    DialogResult = true;
                    Close();
                }
            }
            else
            {
                DialogResult = true;
                Close();
            }
        }

        private void CoCancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Skipping returns false, letting the caller tell it apart from an accepted entry.
            DialogResult = false;
            Close();
        }

        private void NumericTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Setting Handled cancels the typed input before it reaches the text box, so
            // non-numeric characters never appear.
            if (!Operations.IsTextNumeric(e.Text))
            {
                e.Handled = true;
            }
        }
    }
}
