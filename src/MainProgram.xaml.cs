using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

using System.Drawing.Printing;

namespace ArchiveBook
{
    /// <summary>
    /// Interaction logic for MainProgram.xaml
    /// </summary>
    public partial class MainProgram : Window
    {
        /// <summary>
        /// SubjectIndex decides which table every CRUD and print step works on. Both indexes are
        /// static and shared by all code in this class, including the registration panel.
        /// </summary>
        internal static int SubjectIndex = 0;     // 1:= Book; 2:= Categories; 3:= Settings; 4:= Program
        // Operations are:  0= Nothing
        //                  1= New Entry
        //                  2= Modify
        //                  3= Delete
        //                  4= Print List
        internal static int OperationIndex = 0;         // For Archive Book and for Classification Categories

        // Counter of rows in Book archive in Demo version...
        public int DemoInputLimit = 10;

        /// <summary>
        /// Start time of this instance. DoPrint refuses to print once the clock is more than seven
        /// days past it.
        /// </summary>
        DateTime ProgramStartDateTime = DateTime.Now;

        /// <summary>
        /// Entries must follow the order of the twelve Main columns as the grid shows them.
        /// LoadArchBookDataGrid passes the array as column headers, and SetupLabels reads labels by
        /// position (0, 1, 4 and 11).
        /// </summary>
        public readonly string[] MainTableHeaderNameSrb =
        {
                                "Redni broj",
                                "Datum upisa",                              // * Required field * DATE!!!
                                "Godina nastanka OD",
                                "Godina nastanka DO",
                                "Klasifikaciona oznaka",                    // * Required field * TEXT!!!
                                "Sadr\u017eaj (naziv dokumentacije)",
                                "Rok \u010duvanja iz liste kategorija",
                                "Broj saglasnosti na Listu kategorija",
                                "Koli\u010dina u jedinicama \u010duvanja",
                                "Lokacija - prostorija i polica",
                                "Broj i datum zapisnika o uništavanju",
                                "Napomena"
        };

        public readonly string[] MainTableHeaderNameSrbCyr =
        {
                                "Редни број",
                                "Датум уписа",
                                "Година настанка ОД",
                                "Година настанка ДО",
                                "Класифик. ознака",
                                "Садржај  (назив документације)",
                                "Рок чувања из листе категор.",
                                "Број сагласности на Листу категорија",
                                "Количина у јединицама чувања",
                                "Локација - просторија и полица",
                                "Број  и датум записника о уништавању",
                                "Напомена"
        };



        /// <summary>
        /// Same rule for Categories: four entries in column order, and SetupLabels reads positions
        /// 0 to 3.
        /// </summary>
        public readonly string[] DocCategoryTableHeaderNameSrb =
        {
                                    "Klasifikaciona oznaka",                                    // * Required field *
                                    "Naziv",
                                    "Opis",
                                    "Rok \u010duvanja"
        };

        public readonly string[] DocCategoryTableHeaderNameSrbCyr =
        {
                                    "Класификациона ознака",
                                    "Назив",
                                    "Опис",
                                    "Рок чувања"
        };


        /// <summary>
        /// The culture is cloned because the thread's current culture object can be read-only, and
        /// only the copy can take the comma separator.
        /// </summary>
        private CultureInfo customCulture = (CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();


        /// <summary>
        /// Filled by PopulateDocCategoriesList in the same order as the classification combobox.
        /// </summary>
        internal List<string> DocCategoryID = new List<string>();


        /// <summary>
        /// Row order here is what the combobox indexes point at.
        /// </summary>
        private System.Data.DataTable DocCategories = new System.Data.DataTable();


        public static BitmapImage SingleInputStyle_Icon = new BitmapImage();               // Stores the pointer of the single entry icon picture...
        public static BitmapImage MultipleInputStyle_Icon = new BitmapImage();             // Stores the pointer of the multiple entry picture...
        public static BitmapImage SerbianCyrillic_Icon = new BitmapImage();                // Stores the pointer of the Serbian Cyrilic letters icon picture...
        public static BitmapImage SerbianLatin_Icon = new BitmapImage();                   // Stores the pointer of the Serbian Latin letters icon picture...

        public static BitmapImage OkImage = new BitmapImage();
        public static BitmapImage CancelImage = new BitmapImage();
        public static BitmapImage WarningImage = new BitmapImage();

        /// <summary>
        /// These strings must match the case labels in CustomMessageBox_Show. Any other value shows
        /// the box without an image.
        /// </summary>
        public readonly string OkIcon = "Ok";
        public readonly string CancelIcon = "Cancel";
        public readonly string WarningIcon = "Warning";

        /// <summary>
        /// Sets the decimal comma for the UI thread and loads the shared icons. The startup checks
        /// wait for the Loaded event.
        /// </summary>
        public MainProgram()
        {
            InitializeComponent();              // Very important!!! Initialize all controllers !!!

            this.Opacity = 0;        // The window stays invisible until it is loaded

            // This applies to the current thread only, the UI thread here. Numbers formatted or
            // parsed on it use a decimal comma.
            customCulture.NumberFormat.NumberDecimalSeparator = ",";            // In Europe we use comma instead of decimal point

            System.Threading.Thread.CurrentThread.CurrentCulture = customCulture;

            

            // ShowProgramInfo later replaces this with the registration type plus the version.
            Version.Text = AppConfigSettings.AssemblyVersion;
            PublisherCompany.Text = AppConfigSettings.AssemblyCompany;


            // BitmapImage properties must be set between BeginInit and EndInit. These images are
            // static, so every MainProgram instance shares them.
            SingleInputStyle_Icon.BeginInit();
            SingleInputStyle_Icon.UriSource = new Uri(@"Images/single_input.png", UriKind.Relative);
            SingleInputStyle_Icon.EndInit();

            MultipleInputStyle_Icon.BeginInit();
            MultipleInputStyle_Icon.UriSource = new Uri(@"Images/multiple_inputs.png", UriKind.Relative);
            MultipleInputStyle_Icon.EndInit();

            SerbianCyrillic_Icon.BeginInit();
            SerbianCyrillic_Icon.UriSource = new Uri(@"Images/Cyrillic_500px_by_Robert_Belvira.png", UriKind.Relative);
            SerbianCyrillic_Icon.EndInit();

            SerbianLatin_Icon.BeginInit();
            SerbianLatin_Icon.UriSource = new Uri(@"Images/Latin_500px_by_Robert_Belvira.png", UriKind.Relative);
            SerbianLatin_Icon.EndInit();

            OkImage.BeginInit();
            OkImage.UriSource = new Uri(@"Images/OK_Button_500px.png", UriKind.Relative);
            OkImage.EndInit();

            CancelImage.BeginInit();
            CancelImage.UriSource = new Uri(@"Images/Cancel_Image_500px.png", UriKind.Relative);
            CancelImage.EndInit();

            WarningImage.BeginInit();
            WarningImage.UriSource = new Uri(@"Images/Warning_image_500x482px.png", UriKind.Relative);
            WarningImage.EndInit();
        }

        // List of attributes and methods shared across partial classes ...

        public bool DemoVersion = false;

        /// <summary>
        /// While true, RegistrationTypeComboBox_SelectionChanged does nothing.
        /// </summary>
        public bool Reload = false;

        /// <summary>
        /// Translated name of the business registration type. Only this type keeps the TIN box
        /// enabled.
        /// </summary>
        internal string BusinessClass;

        internal bool IfDocCategoriesExist = false;


        /// <summary>
        /// Method is invoked when the main program window is loaded...
        /// </summary>
        private void MainProgramWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // The result is a set of bit flags. Bit value 2 marks the database file as missing and
            // bit value 1 the config file, so 3 means both are missing. Any non-zero result stops
            // the program before the window is shown.
            int startUpResult = AppConfigSettings.StartUp();
            
            // After the necessary files and directories are copied and
            // the program is ready to read the initial settings this
            // startUpResult should be 0.
            // Otherwise there are things/files which we need and so the
            // Main Program should not be started.
            if (startUpResult > 0)
            {
                // Both tests append to the list, so every missing file is reported in one message.
                string missingFiles = "";

                if ((startUpResult & 2) == 2)
                    missingFiles = "\r\n• " + SqLiteDb.DbFileName + " (" + TextConversion.Translate("obavezna datoteka") + ")";

                if ((startUpResult & 1) == 1)
                    missingFiles += "\r\n• " + AppConfigSettings.configFileName;

                // Inform the user about missing things...

                MessageBox.Show(TextConversion.Translate("Greška tokom formiranja inicijalnih podataka.") + " \r\n\r\n" +
                                TextConversion.Translate("Nedostaje: ") + missingFiles + "\r\n\r\n" +
                                TextConversion.Translate("Aplikacija će se zatvoriti."),
                                TextConversion.Translate("Greška"),
                                MessageBoxButton.OK, MessageBoxImage.Error);
                // ... and close the application.
                System.Windows.Application.Current.Shutdown();
            }
            else
            {
                // We are here ok. Main Program may be loaded ...
                // ... first get the primary data...
                AppConfigSettings.ReadConfigFileData();

                // Second get main company information, but we need it only for printing
                AppConfigSettings.GetCompanyInformation();

                // Ensure there's only one instance of the application, which fits best for archiving
                try
                {
                    // Ensure a single instance of the app...
                    // And the names of the compiled application and project must be the same!!!
                    if (Process.GetProcessesByName(Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location)).Count() > 1)
                    {
                        // The process list includes this instance, so a count above one means
                        // another copy is already running. Processes are matched by the executable
                        // file name, which is why it must equal the entry assembly's file name.
                        MessageBox.Show(TextConversion.Translate("Program je već učitan i radi u memoriji.", "The program is already loaded in memory and running."),
                                        TextConversion.Translate("Program već fukcioniše", "Program is already running."),
                                        MessageBoxButton.OK, MessageBoxImage.Warning);
                        System.Windows.Application.Current.Shutdown();
                        return;  // To be sure the program will close entirely
                    }
                }
                catch (Exception exc)
                {
                    // Process enumeration can throw. In that case the program closes rather than
                    // starting without the single-instance check.
                    MessageBox.Show(TextConversion.Translate("Došlo je do neočekivane greške: ", "Something went wrong due to an unexpected error: ") + "\r\n\r\n" + exc.Message,
                                    TextConversion.Translate("Neočekivana greška", "Uexpected error"),
                                    MessageBoxButton.OK, MessageBoxImage.Error);
                    System.Windows.Application.Current.Shutdown();
                    return;  // To be sure the program will close entirely
                }

                // These three read AppConfigSettings, so they must run after ReadConfigFileData.
                ToggleScreen();              // Set maximized or standard screen size, depends on config file
                SetInputTypeIcon();          // Set single or multiple input type icon, depends on the config file
                SetLanguageLettersIcon();    // Set Serbian Cyrillyc or Latin Icon, depends on the config file

                // Must run before any archive book entry, because CheckIfClassificationListIsEmpty
                // reads the combobox filled here.
                IfDocCategoriesExist = PopulateDocCategoriesList();  // See if there's anything in the categories list.

                // Collapses both field sets of the shared entry panel at start.
                HideEntryPanelArchiveBookElements();
                HideEntryPanelCategoryElements();

                // This runs before SetupLabels sets BusinessClass. The Reload flag keeps the type
                // handler from running during the load, so the order does no harm.
                RegComboBoxLoad();

                SetupLabels();                   // Take care to taken settings in every region, also in Registration part...

                // The report interval defaults to the previous year on both ends: in year Y both
                // boxes read Y − 1.
                ReportYearFrom.Text = DateTime.Today.AddYears(-1).ToString("yyyy");    // set previous year as default
                ReportYearTo.Text = ReportYearFrom.Text;

                // To ensure that the program can be dragged when it is in standard size...
                this.MouseLeftButtonDown += (s, e) =>
                {
                    if (this.WindowState == WindowState.Normal)    // Standard Screen
                    {
                        // DragMove throws unless the left button is held, hence this check.
                        // DragMove returns only when the button is released, so the cursor is
                        // reset after the drag ends.
                        if (Mouse.LeftButton == MouseButtonState.Pressed)
                        {
                            Cursor = Cursors.ScrollAll;
                            DragMove();
                            Cursor = Cursors.Arrow;
                        }
                    }
                };

                
            // Now the main window is shown...
            string regInconsistencies = Register.GetRegisterData();    // maybe the key is corrupt...
            // The window has been transparent since the constructor, so a failed startup shuts
            // down without the window ever appearing.
            this.Opacity = 100;

            
            // Demo mode is worked out fresh from here; each failing check below can only switch it
            // on.
            DemoVersion = false;

            if (regInconsistencies != "")
            {
                DemoVersion = true;     // Override possible registration settings...

                Wait(1250);     // One may see the main window a little, otherwise a message window will pop-up to early
                CustomMessageBox_Show(regInconsistencies, TextConversion.Translate("Koruptna registracija", "Corrupt registration"), CancelIcon, 0);
            }


            if (Register.IsRegistered)
            {
                // A negative value means the registration has expired. Values 0 to 13 bring a
                // warning with the number of days left, so 5 shows a warning with 5. A value of 14
                // or more shows nothing.
                int result = Register.CheckRegistrationExpiration();    // result will be an information about expiration in days.

                if (result < 0)
                {
                    DemoVersion = true;

                    CustomMessageBox_Show(TextConversion.Translate("Registracija programa je istekla. \r\nDok ne obnovite registraciju, program će funkcionisati u Demo okruženju.",
                                          "The registration of the program has expired. \r\nIt will function in Demo mode only as long as you do not renew its registration."),
                                          TextConversion.Translate("Registracija istekla", "Registration expired"),
                                          CancelIcon, 0);
                }
                else                        //  0 means to expire today, 14 means to expire in 14 days... (We have a warning for two weeks times)
                    if (result < 14)
                    CustomMessageBox_Show(TextConversion.Translate("Registracija programa će uskoro isteći, i posle toga program neće funkcionisati dok se registracija ne obnovi. Razmislite o obnovi registracije." +
                                                                   "\r\n\r\n" +
                                                                   TextConversion.Translate("Broj preostalih dana:" + String.Format(" {0}", result))),
                                                                   TextConversion.Translate("Registracija će uskoro isteći"),
                                                                   WarningIcon, 6000);

                // Even an unexpired registration falls back to demo mode when this check fails.
                if (!Register.CheckIfRegistrationIsProlonged()) 
                {
                    DemoVersion = true;
                }
            }
            else
                DemoVersion = true;


            // Runs last so the indicator reflects every check above.
            ToggleDemoIndicator();
            }
            
        }


        #region EventControllers 

        #region Main_Subject_Events

        // Here goes the events belongs to main menu items

        // ... In other locations who belongs to other menu items

        /// <summary>
        /// MouseEnter, Highlights handle on the BookImage...
        /// </summary>
        private void BookImage_MouseEnter(object sender, MouseEventArgs e)
        {
            BookImageLight.Visibility = Visibility.Visible;
            ToolTipHeader.Text = TextConversion.Translate("Arhivska knjiga");
            BookImage.Opacity = 0.90;
        }

        /// <summary>
        /// MouseLeave, removes highlight handle on the BookImage...
        /// </summary>
        private void BookImage_MouseLeave(object sender, MouseEventArgs e)
        {
            BookImageLight.Visibility = Visibility.Hidden;
            BookImage.Opacity = 1.00;
            ToolTipHeader.Text = "";
        }

        /// <summary>
        /// Handled mouse click event over BookImage button...
        /// </summary>
        private void BookImage_Click(object sender, MouseButtonEventArgs e)
        {
            ShowBookMenu();
            HideMainMenu();

            // SubjectIndex must be set before any CRUD button is used, since every Do method
            // branches on it.
            SubjectIndex = (int)Subject.Book;
        }

        /// <summary>
        /// Avoid menu controlled action when comboboxes are dropped down...
        /// </summary>
        private void ClassificationSignComboBox_DropDownOpened(object sender, EventArgs e)
        {
            // Closes the list as soon as it opens while the panel is read-only, so the sign of a
            // row shown for deletion cannot be changed.
            ClassificationSignComboBox.IsDropDownOpen = ClassificationSignComboBox_IsEnabled;
        }
        public static bool ClassificationSignComboBox_IsEnabled = true;


        /// <summary>
        /// Updates other comboboxes' shown value once the main is changed
        /// </summary>
        private void ClassificationSignComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int index = ClassificationSignComboBox.SelectedIndex;
            // Clearing the items, as PopulateDocCategoriesList does, raises this event with index
            // -1, and there is nothing to copy then.
            if (index < 0) return;

            // The combobox index is used directly as a row index into DocCategories. This holds
            // only because PopulateDocCategoriesList fills both together, in the same order.
            DocContentTextBox.Text = DocCategories.Rows[index]["Name"].ToString();
            DocDescriptionReadOnlyTextBox.Text = DocCategories.Rows[index]["Description"].ToString();
            var ctgTerm = DocCategories.Rows[index]["CtgStorageTerm"].ToString();
            // A positive term is a number of years, a negative one means permanent, and zero is
            // shown as undefined. A stored term of 10 shows as 10 followed by the translated word
            // for years.
            int Result = Operations.GetNumberFromString(ctgTerm, 0);
            if (Result > 0)
                DocStorageTermTextBox.Text = ctgTerm + " " + TextConversion.Translate("godina");
            else
            if (Result < 0)
                DocStorageTermTextBox.Text = TextConversion.Translate("Trajno");
            else
                DocStorageTermTextBox.Text = TextConversion.Translate("Nedefinisan");
        }

        /// <summary>
        /// Calculate the index number of the found value
        /// </summary>
        /// <param name="value">string</param>
        /// <returns>int</returns>
        private int GetClassificationSignComboBox_Index_By_Value(string value)
        {
            // Counts combobox items but reads DocCategories rows, so it relies on both holding the
            // same rows in the same order.
            int items = ClassificationSignComboBox.Items.Count;
            if (items < 1) return -1;

            for (int i = 0; i < items; i++)
            {
                if (DocCategories.Rows[i]["ClassificationSign"].ToString() == value)
                     return i;
            }

            return -1;
        }


        /// <summary>
        /// MouseEnter handled on the CategoryImage...
        /// </summary>
        private void CategoryImage_MouseEnter(object sender, MouseEventArgs e)
        {
            CategoryImageLight.Visibility = Visibility.Visible;
            ToolTipHeader.Text = TextConversion.Translate("Kategorije");
            CategoryImage.Opacity = 0.90;
        }

        /// <summary>
        /// MouseLeave, removes highlight handle on the CategoryImage...
        /// </summary>
        private void CategoryImage_MouseLeave(object sender, MouseEventArgs e)
        {
            CategoryImageLight.Visibility = Visibility.Hidden;
            ToolTipHeader.Text = "";
            CategoryImage.Opacity = 1;
        }

        /// <summary>
        /// MouseLeft down click handled on the CategoryImage...
        /// </summary>
        private void Category_Click(object sender, MouseButtonEventArgs e)
        {
            HideMainMenu();
            ShowCategoryMenu();

            SubjectIndex = (int)Subject.Category;
        }


        /// <summary>
        /// MouseEnter handled on the ProgramImage...
        /// </summary>
        private void ProgramImage_MouseEnter(object sender, MouseEventArgs e)
        {
            ProgramImageLight.Visibility = Visibility.Visible;
            ToolTipHeader.Text = TextConversion.Translate("Program");
            ProgramImage.Opacity = 0.90;
        }

        /// <summary>
        /// MouseLeave, removes highlight handle on the ProgramImage...
        /// </summary>
        private void ProgramImage_MouseLeave(object sender, MouseEventArgs e)
        {
            ProgramImageLight.Visibility = Visibility.Hidden;
            ToolTipHeader.Text = "";
            ProgramImage.Opacity = 1;
        }

        /// <summary>
        /// MouseLeft down click handled on the ProgaramImage...
        /// </summary>
        private void Program_Click(object sender, MouseButtonEventArgs e)
        {
            HideMainMenu();
            ShowProgramMenu();

            SubjectIndex = (int)Subject.Program;
        }


        /// <summary>
        /// MouseEnter handled on the ExportImage...
        /// </summary>
        private void ExportImage_MouseEnter(object sender, MouseEventArgs e)
        {
            ExportImageLight.Visibility = Visibility.Visible;
            ToolTipHeader.Text = TextConversion.Translate("Eksport");
            ExportImage.Opacity = 0.90;
        }

        /// <summary>
        /// MouseLeave, removes highlight handle on the ExportImage...
        /// </summary>
        private void ExportImage_MouseLeave(object sender, MouseEventArgs e)
        {
            ExportImageLight.Visibility = Visibility.Hidden;
            ToolTipHeader.Text = "";
            ExportImage.Opacity = 1;
        }

        /// <summary>
        /// MouseLeft down click handled on the ExportImage...
        /// </summary>
        private void ExportImage_Click(object sender, MouseButtonEventArgs e)
        {
            // Export to XML or other file for permanent storage and / or printer
            CustomMessageBox_Show(TextConversion.Translate("Dok ministarstvo ne definiše tačan zahtev u vezi eksportovanja datoteke ova funkcija ne može da se razvija."),
                                  TextConversion.Translate("Funkcija u budućem razvoju"),
                                  CancelIcon,
                                  5000);
        }

        /// <summary>
        /// MouseEnter handled on WebSite...
        /// </summary>
        private void WebSite_MouseEnter(object sender, MouseEventArgs e)
        {
            WebSite.Foreground = Brushes.Purple;
            ToolTipHeader.Text = TextConversion.Translate("Veb sajt");
        }

        /// <summary>
        /// MouseLeave, removes highlight handle on WebSite...
        /// </summary>
        private void WebSite_MouseLeave(object sender, MouseEventArgs e)
        {
            WebSite.Foreground = Brushes.Yellow;
            ToolTipHeader.Text = "";
        }

        /// <summary>
        /// MouseLeft down click handled on WebSite...
        /// </summary>
        private void WebSite_Click(object sender, MouseButtonEventArgs e)
        {
            Operations.OpenWithDefaultProgram("https://www.vendor.example/info/");
        }



        /// <summary>
        /// MouseEnter handled on the ExitImage...
        /// </summary>
        private void ExitImage_MouseEnter(object sender, MouseEventArgs e)
        {
            ExitImageLight.Visibility = Visibility.Visible;
            ToolTipHeader.Text = TextConversion.Translate("Izlaz");
            ExitImage.Opacity = 0.90;
        }

        /// <summary>
        /// MouseLeave, removes highlight handle on the ExitImage...
        /// </summary>
        private void ExitImage_MouseLeave(object sender, MouseEventArgs e)
        {
            ExitImageLight.Visibility = Visibility.Hidden;
            ToolTipHeader.Text = "";
            ExitImage.Opacity = 1;
        }

        /// <summary>
        /// Handled mouse click event is closing the application...
        /// </summary>
        private void Exit_Click(object sender, RoutedEventArgs e)
        {
            this.ArchiveBookImage.Visibility = Visibility.Hidden;

            this.Close();
        }


        #endregion


        #region Book_Subject_Events

        // Here goes the events belongs to submenu items...

        /// <summary>
        /// MouseEnter, Highlights handle on the NewEntry button...
        /// </summary>
        private void NewEntry_MouseEnter(object sender, MouseEventArgs e)
        {
            // The visible subject image tells whether the book or the category submenu is open, so
            // the tooltip names the right one.
            string submenu = this.ArchiveBookImage.Visibility==Visibility.Visible ? TextConversion.Translate("arhivsku knjigu") : TextConversion.Translate("kategorije");

            NewEntry.Opacity = 1.00;
            NewEntryLabel.Opacity = 1.00;

            ToolTipHeader.Text = TextConversion.Translate("Upis u") + " " + submenu;
        }

        /// <summary>
        /// MouseLeave, removes highlight handle on the NewEntry button...
        /// </summary>
        private void NewEntry_MouseLeave(object sender, MouseEventArgs e)
        {
            NewEntry.Opacity = 0.50;
            NewEntryLabel.Opacity = 0.50;
            ToolTipHeader.Text = "";
        }

        /// <summary>
        /// Handled mouse click event over NewEntry button...
        /// </summary>
        private async void NewEntry_Click(object sender, MouseButtonEventArgs e)
        {
            // Stops before showing the grid when the book has no categories to choose from.
            if (!CheckIfClassificationListIsEmpty()) 
                return;

            ShowElementPanel();
            LoadArchBookDataGrid();
            // Leaving is blocked during the pause below, because the await lets other input run in
            // the meantime.
            ParentLevelButton.IsEnabled = false;  // To prevent leaving this operation without setting...

            await DelayProg(625);       // It is better to see the Data grid before, then showing the New report panel. IN ms

            DoInsert();

            ParentLevelButton.IsEnabled = true;
        }

        /// <summary>
        /// MouseEnter, Highlights handle on the Modify button...
        /// </summary>
        private void Modify_MouseEnter(object sender, MouseEventArgs e)
        {
            string submenu = this.ArchiveBookImage.Visibility == Visibility.Visible ? TextConversion.Translate("arhivskoj knjizi") : TextConversion.Translate("kategorijama");
            Modify.Opacity = 1.00;
            ModifyLabel.Opacity = 1.00;

            ToolTipHeader.Text = TextConversion.Translate("Modifikacija u") + " " + submenu;
        }

        /// <summary>
        /// MouseLeave, removes highlight handle on the Modify button...
        /// </summary>
        private void Modify_MouseLeave(object sender, MouseEventArgs e)
        {
            Modify.Opacity = 0.50;
            ModifyLabel.Opacity = 0.50;
            ToolTipHeader.Text = "";
        }


        /// <summary>
        /// Handled mouse click event over Modify button...
        /// </summary>
        private void Modify_Click(object sender, MouseButtonEventArgs e)
        {
            ShowElementPanel();
            // Reloading the grid clears any selection, so from the submenu this ends in the
            // select-a-row message. The user then picks a row and uses the bottom panel.
            LoadArchBookDataGrid();
            DoModify();
        }



        /// <summary>
        /// MouseEnter, Highlights handle on the Erase button...
        /// </summary>
        private void Erase_MouseEnter(object sender, MouseEventArgs e)
        {
            string submenu = this.ArchiveBookImage.Visibility == Visibility.Visible ? TextConversion.Translate("arhivskoj knjizi") : TextConversion.Translate("kategorijama");
            Erase.Opacity = 1.00;
            EraseLabel.Opacity = 1.00;

            ToolTipHeader.Text = TextConversion.Translate("Brisanje u") + " " + submenu;
        }

        /// <summary>
        /// MouseLeave, removes highlight handle on the Erase button...
        /// </summary>
        private void Erase_MouseLeave(object sender, MouseEventArgs e)
        {
            Erase.Opacity = 0.50;
            EraseLabel.Opacity = 0.50;
            ToolTipHeader.Text = "";
        }

        /// <summary>
        /// Handled mouse click event over Erase button...
        /// </summary>
        private void Erase_Click(object sender, MouseButtonEventArgs e)
        {
            ShowElementPanel();
            // Same as for Modify: after the reload nothing is selected, so the select-a-row
            // message appears first.
            LoadArchBookDataGrid();
            DoDelete();
        }



        /// <summary>
        /// MouseEnter, Highlights handle on the View button...
        /// </summary>
        private void View_MouseEnter(object sender, MouseEventArgs e)
        {
            string submenu = this.ArchiveBookImage.Visibility == Visibility.Visible ? TextConversion.Translate("arhivske knjige") : TextConversion.Translate("kategorija");

            View.Opacity = 1.00;
            ViewLabel.Opacity = 1.00;

            ToolTipHeader.Text = TextConversion.Translate("Pregled") + " " + submenu;
        }

        /// <summary>
        /// MouseLeave, removes highlight handle on the View button...
        /// </summary>
        private void View_MouseLeave(object sender, MouseEventArgs e)
        {
            View.Opacity = 0.50;
            ViewLabel.Opacity = 0.50;
            ToolTipHeader.Text = "";
        }

        /// <summary>
        /// Handled mouse click event over View button...
        /// </summary>
        private void View_Click(object sender, MouseButtonEventArgs e)
        {
            ShowElementPanel();
            // Create the grid
            LoadArchBookDataGrid();
        }

        #endregion


        #region Program_Subject_Events

        // Here goes the events belongs to submenu items...

        /// <summary>
        /// MouseEnter, Highlights handle on the Settings button...
        /// </summary>
        private void Settings_MouseEnter(object sender, MouseEventArgs e)
        {
            Settings.Opacity = 1.00;
            SettingsLabel.Opacity = 1.00;
            ToolTipHeader.Text = TextConversion.Translate("Podešavanje");
        }

        /// <summary>
        /// MouseLeave, removes highlight handle on the Settings button...
        /// </summary>
        private void Settings_MouseLeave(object sender, MouseEventArgs e)
        {
            Settings.Opacity = 0.50;
            SettingsLabel.Opacity = 0.50;
            ToolTipHeader.Text = "";
        }

        /// <summary>
        /// Handled mouse click event over Settings button...
        /// </summary>
        private void Settings_Click(object sender, MouseButtonEventArgs e)
        {
            ShowSettings();
        }

        /// <summary>
        /// MouseEnter, Highlights handle on the Registration button...
        /// </summary>
        private void Registration_MouseEnter(object sender, MouseEventArgs e)
        {
            Registration.Opacity = 1.00;
            RegistrationLabel.Opacity = 1.00;
            ToolTipHeader.Text = TextConversion.Translate("Registracija");
        }

        /// <summary>
        /// MouseLeave, removes highlight handle on the Registration button...
        /// </summary>
        private void Registration_MouseLeave(object sender, MouseEventArgs e)
        {
            Registration.Opacity = 0.50;
            RegistrationLabel.Opacity = 0.50;
            ToolTipHeader.Text = "";
        }

        /// <summary>
        /// Handled mouse click event over Registration button...
        /// </summary>
        private void Registration_Click(object sender, MouseButtonEventArgs e)
        {
            ShowRegistration();
        }



        /// <summary>
        /// MouseEnter, Highlights handle on the About button...
        /// </summary>
        private void About_MouseEnter(object sender, MouseEventArgs e)
        {
            About.Opacity = 1.00;
            AboutLabel.Opacity = 1.00;

            ToolTipHeader.Text = TextConversion.Translate("Informacije o programu");
        }

        /// <summary>
        /// MouseLeave, removes highlight handle on the About button...
        /// </summary>
        private void About_MouseLeave(object sender, MouseEventArgs e)
        {
            About.Opacity = 0.50;
            AboutLabel.Opacity = 0.50;
            ToolTipHeader.Text = "";
        }

        /// <summary>
        /// Handled mouse click event over About button...
        /// </summary>
        private void About_Click(object sender, MouseButtonEventArgs e)
        {
            // Show program info
            ShowProgramInfo();
        }



        /// <summary>
        /// MouseEnter, Highlights handle on the Manufacturer button...
        /// </summary>
        private void Manufacturer_MouseEnter(object sender, MouseEventArgs e)
        {
            Manufacturer.Opacity = 1.00;
            ManufacturerLabel.Opacity = 1.00;
            ToolTipHeader.Text = TextConversion.Translate("Kontakt detalji proizvođača");
        }

        /// <summary>
        /// MouseLeave, removes highlight handle on the Manufacturer button...
        /// </summary>
        private void Manufacturer_MouseLeave(object sender, MouseEventArgs e)
        {
            Manufacturer.Opacity = 0.50;
            ManufacturerLabel.Opacity = 0.50;
            ToolTipHeader.Text = "";
        }

        /// <summary>
        /// Handled mouse click event over Manufacturer button...
        /// </summary>
        private void Manufacturer_Click(object sender, MouseButtonEventArgs e)
        {
            // Show the info about the Manufacturer
            ShowCompany();
        }

        /// <summary>
        /// MouseEnter, Highlights handle on the MaximizeScreen button...
        /// </summary>
        private void MaximizeScreen_MouseEnter(object sender, MouseEventArgs e)
        {
            MaximizeScreenImg.Opacity = 1.00;
            MaximizeScreenLabel.Opacity = 1.00;

            ToolTipHeader.Text = TextConversion.Translate("Maksimiziran ili standardan ekran");
        }

        /// <summary>
        /// MouseLeave, removes highlight handle on the MaximizeScreen button...
        /// </summary>
        private void MaximizeScreen_MouseLeave(object sender, MouseEventArgs e)
        {
            MaximizeScreenImg.Opacity = 0.50;
            MaximizeScreenLabel.Opacity = 0.50;
            ToolTipHeader.Text = "";
        }

        /// <summary>
        /// Handled mouse click event over MaximizeScreen button...
        /// </summary>
        private void MaximizeScreen_Click(object sender, MouseButtonEventArgs e)
        {
            // Flips the setting and saves it at once, so it also holds at the next start.
            // bool.ToString() stores "True" or "False".
            if (AppConfigSettings.MaximizedScreenAtStart)
                AppConfigSettings.MaximizedScreenAtStart = false;
            else
                AppConfigSettings.MaximizedScreenAtStart = true;

            ToggleScreen();
            AppConfigSettings.UpdateConfigfile("appSettings", "MaximizedScreenAtStart", AppConfigSettings.MaximizedScreenAtStart.ToString());
        }



        /// <summary>
        /// MouseEnter, Highlights handle on the InputStyle button...
        /// </summary>
        private void InputStyle_MouseEnter(object sender, MouseEventArgs e)
        {
            InputStyle.Opacity = 1.00;
            InputStyleLabel.Opacity = 1.00;

            ToolTipHeader.Text = TextConversion.Translate("Pojedinačan ili uzastopan unos podataka");
        }

        /// <summary>
        /// MouseLeave, removes highlight handle on the InputStyle button...
        /// </summary>
        private void InputStyle_MouseLeave(object sender, MouseEventArgs e)
        {
            InputStyle.Opacity = 0.50;
            InputStyleLabel.Opacity = 0.50;
            ToolTipHeader.Text = "";
        }

        /// <summary>
        /// Handled mouse click event over InputStyle button...
        /// </summary>
        private void InputStyle_Click(object sender, MouseButtonEventArgs e)
        {
            if (AppConfigSettings.MultipleEntries)
                AppConfigSettings.MultipleEntries = false;
            else
                AppConfigSettings.MultipleEntries = true;

            // Saved at once, like the screen size setting; the icon is updated afterwards.
            AppConfigSettings.UpdateConfigfile("appSettings", "MultipleEntries", AppConfigSettings.MultipleEntries.ToString());

            SetInputTypeIcon();
        }


        /// <summary>
        /// MouseEnter, Highlights handle on the Language button...
        /// </summary>
        private void Language_MouseEnter(object sender, MouseEventArgs e)
        {
            Language.Opacity = 1.00;
            LanguageLabel.Opacity = 1.00;
            ToolTipHeader.Text = TextConversion.Translate("Izbor slova");
        }

        /// <summary>
        /// MouseLeave, removes highlight handle on the lang button...
        /// </summary>
        private void Language_MouseLeave(object sender, MouseEventArgs e)
        {
            Language.Opacity = 0.50;
            LanguageLabel.Opacity = 0.50;
            ToolTipHeader.Text = "";
        }

        /// <summary>
        /// Handled mouse click event over language button...
        /// </summary>
        private void Language_Click(object sender, MouseButtonEventArgs e)
        {
            // Cycles 0, 1, 0 between the two scripts.
            AppConfigSettings.LanguageIndex++;
            if (AppConfigSettings.LanguageIndex > 1)
                AppConfigSettings.LanguageIndex = 0;
            AppConfigSettings.UpdateConfigfile("appSettings", "Language", AppConfigSettings.LanguageIndex.ToString());
            SetLanguageLettersIcon();

            // Take effect and other updates related to it...
            SubTitle.Text = TextConversion.Translate("Programska podešavanja");

            // SetupLabels translates whatever the current SubTitle text is, which is why the
            // subtitle is set just before it.
            SetupLabels();
            PopulateDocCategoriesList();
            RegComboBoxLoad();                       // Maybe the language is changed, so should do in here
        }

        #endregion


        #region Registration_Events

        // Here goes the events belongs to Registration...

        private void RegistrationUniqueKey_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Upper-casing and stripping everything except digits and A-Z also removes the
            // separators added on the previous pass, so the key is regrouped from scratch.
            // Assigning Text raises TextChanged again, but the second pass produces the same
            // string, so the chain stops there.
            RegistrationUniqueKey.Text = Operations.SeparateStringToParts(Regex.Replace(RegistrationUniqueKey.Text.ToUpper(),"[^0-9A-Z]",""), 5, "-");

            // Replacing Text moves the caret to the start, so it is put back at the end and typing
            // continues where it was.
            RegistrationUniqueKey.SelectionStart = RegistrationUniqueKey.Text.Length;
            RegistrationUniqueKey.SelectionLength = 0;
        }

        /// <summary>
        /// Enables the TIN box only for business registration, and keeps its value aside for the others...
        /// </summary>
        private void RegistrationTypeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Reload is set while RegComboBoxLoad clears and refills the items. Clearing raises
            // this event with no selected item, and SelectedItem.ToString() would throw.
            if (Reload) return;

            // BusinessClass is the translated business type name set in SetupLabels, so this
            // comparison works in whichever script is active.
            string selectedType = (sender as ComboBox).SelectedItem.ToString();

            if (selectedType != BusinessClass)
            {
                // The TIN is kept aside rather than lost, so switching back to the business type
                // restores what was typed.
                Register.TIN_TemporaryCopy = TIN.Text;
                TIN.Text = "";
                TIN.Focusable = false;
                TIN.IsEnabled = false;
            }
            else
            {
                TIN.IsEnabled = true;
                TIN.Focusable = true;
                TIN.Text = Register.TIN_TemporaryCopy;
                Register.TIN_TemporaryCopy = "";
            }
        }


        /// <summary>
        /// MouseEnter, Highlights handle on the RegistrationButton button...
        /// </summary>
        private void RegistrationButton_MouseEnter(object sender, MouseEventArgs e)
        {
            ToolTipHeader.Text = TextConversion.Translate("Registracija programa");
        }

        /// <summary>
        /// MouseLeave, removes highlight handle on the RegistrationButton button...
        /// </summary>
        private void RegistrationButton_MouseLeave(object sender, MouseEventArgs e)
        {
            ToolTipHeader.Text = "";
        }

        /// <summary>
        /// Handled mouse click event over RegistrationButton button...
        /// </summary>
        private void RegistrationButton_Click(object sender, RoutedEventArgs e)
        {
            // When the registration data is only displayed, the button prepares the panel for renewal
            if (OperationIndex < 0)      // -1
            {
                // An OperationIndex of -1 comes from DisplayRegistrationData and means the panel
                // only shows the current registration. The first press switches to the editable
                // renewal form, which sets OperationIndex to NoOp, so the next press reaches
                // DoRegister. Setting the type combobox inside FillRegistrationData can raise
                // SelectionChanged, which empties TIN for a non-business type. The saved value is
                // written back afterwards.
                if (Register.IsRegistered)
                {
                    string tin = TIN.Text;      // We fill the screen again, but we will restore the TIN.text later...
                    FillRegistrationData(false);
                    TIN.Text = tin;

                    return;
                }
            }
            else
                DoRegister();
        }

        /// <summary>
        /// Validates the registration panel and registers the program with the given key...
        /// </summary>
        private void DoRegister()
        {
            if (OwnerData.Text == "" || OwnerData.Text.Length < 3)
            {
                CustomMessageBox_Show(TextConversion.Translate("Validan naziv firme ili ime vlasnika mora da sadrži najmanje 3 karaktera.", "Valid company or owner name must contain minimum 3 characters."),
                                      TextConversion.Translate("Nevalidan naziv firme ili ime vlasnika", "Invalid company or owner name"),
                                      WarningIcon,
                                      2500);
                OwnerData.Focus();
                return;
            }

            // The TIN is optional, but if given it must be full length. MaxLength 9 and the
            // numeric filter already cap it at nine digits, so only 1 to 8 digits are refused
            // here.
            if (TIN.Text.Length > 0 && TIN.Text.Length < 9)
            {
                CustomMessageBox_Show(TextConversion.Translate("Validan Poreski identifikacioni broj (PIB) mora da sadrži 9 cifara.", "Valid Tax Identification Number (TIN, PIB in Serbian) must contain exactly 9 numbers."),
                                      TextConversion.Translate("Nevalidan PIB", "Invalid TIN (PIB)"),
                                      WarningIcon,
                                      2500);
                TIN.Focus();
                return;
            }

            if (RegistrationUniqueKey.Text == "")
            {
                CustomMessageBox_Show(TextConversion.Translate("Polje registracionog ključa je prazno.", "The registration key is compulsory in order to register. Its field must not remain empty."),
                                      TextConversion.Translate("Nepostojeći registracioni ključ", "Empty registration key field"),
                                      WarningIcon,
                                      2500);
                RegistrationUniqueKey.Focus();
                return;
            }

            // An empty result means the key was refused. Any other text is the success message
            // shown further down.
            string registrationResult = Register.AssembleRegisterData(OwnerData.Text,
                                                                      TIN.Text,
                                                                      RegistrationTypeComboBox.Text,
                                                                      RegistrationPeriodComboBox.Text,
                                                                      RegistrationDatePicker.SelectedDate.Value,
                                                                      RegistrationUniqueKey.Text);

            if (registrationResult == "")
            {
                RegistrationUniqueKey.Text = "";
                CustomMessageBox_Show(TextConversion.Translate("Registracioni ključ koji ste dali je pogrešan ili nije važeći. \r\nPokušajte ga ukucati ponovo ili kontaktirajte proizvođača.",
                                                               "The registration key you entered is either invalid or expired. \r\nTry typing it in again or contact the software manufacturer."),
                                      TextConversion.Translate("Neuspešna registracija", "Unsuccessful registration"),
                                      CancelIcon,
                                      3000);
                return;
            }

            // A registration whose start date lies in the future leaves demo mode on for now.
            if (DateTime.Today >= Register.RegistrationModifyDate)
                DemoVersion = false;

            ToggleDemoIndicator();

            CustomMessageBox_Show(registrationResult,
                                  TextConversion.Translate("Registracija uspešna", "Registration successful"),
                                  OkIcon,
                                  3000);

            ShowRegistration();

            RegistrationButton.Visibility = Visibility.Hidden;
            RegistrationButton.IsEnabled = false;

            // Company data is needed for printed reports
            if (AppConfigSettings.FullAddress == "" || AppConfigSettings.RegId == "")
            {
                // The pause lets the success message be read before the modal company dialog
                // covers the window.
                Wait(3000);
                CompanyDataEntryPanel();
            }
        }


        /// <summary>
        /// MouseEnter, Highlights handle on the ExportDb button...
        /// </summary>
        private void ExportDb_MouseEnter(object sender, MouseEventArgs e)
        {
            ExportDb.Opacity = 1.00;
            ExportDbLabel.Opacity = 1.00;
            ToolTipHeader.Text = TextConversion.Translate("Iznos baze podataka na eksternu lokaciju");
        }

        /// <summary>
        /// MouseLeave, removes highlight handle on the ExportDb button...
        /// </summary>
        private void ExportDb_MouseLeave(object sender, MouseEventArgs e)
        {
            ExportDb.Opacity = 0.50;
            ExportDbLabel.Opacity = 0.50;
            ToolTipHeader.Text = "";
        }

        /// <summary>
        /// Handled mouse click event over ExportDb button...
        /// </summary>
        private void ExportDb_Click(object sender, MouseButtonEventArgs e)
        {
            SqLiteDb.ExportDb();
        }


        /// <summary>
        /// MouseEnter, Highlights handle on the ImportDb button...
        /// </summary>
        private void ImportDb_MouseEnter(object sender, MouseEventArgs e)
        {
            ImportDb.Opacity = 1.00;
            ImportDbLabel.Opacity = 1.00;
            ToolTipHeader.Text = TextConversion.Translate("Unos baze podataka iz eksterne lokacije");
        }

        /// <summary>
        /// MouseLeave, removes highlight handle on the ImportDb button...
        /// </summary>
        private void ImportDb_MouseLeave(object sender, MouseEventArgs e)
        {
            ImportDb.Opacity = 0.50;
            ImportDbLabel.Opacity = 0.50;
            ToolTipHeader.Text = "";
        }

        /// <summary>
        /// Handled mouse click event over ImportDb button...
        /// </summary>
        private void ImportDb_Click(object sender, MouseButtonEventArgs e)
        {
            // A null result shows nothing, an empty string means success, and any other text is
            // the error message.
            string Result = SqLiteDb.ImportDb();
            
            if (Result != null)
            {
                if (Result == "")
                {
                    CustomMessageBox_Show(TextConversion.Translate("Unos uspešan. Sadržaj baze podataka je izmenjena."),
                                          TextConversion.Translate("Uspešna operacija"),
                                          OkIcon,
                                          2000);

                    return;
                }

                CustomMessageBox_Show(TextConversion.Translate("Greška tokom prepisivanja baze podataka.") + " \r\n\r\n" + Result,
                                      TextConversion.Translate("Greška"),
                                      CancelIcon,
                                      0);
            }
        }

        #endregion


        #region CompanyInfo_Events
        // Here goes the events belongs to Company Info page...

        /// <summary>
        /// MouseEnter, ... on the Email_PJ_Subotica
        /// </summary>
        private void Email_PJ_Subotica_MouseEnter(object sender, MouseEventArgs e)
        {
            Email_PJ_Subotica.Foreground = Brushes.OrangeRed;
            ToolTipHeader.Text = TextConversion.Translate("Kontakt glavne poslovne jedinice");
        }

        /// <summary>
        /// MouseLeave, ... from the Email_PJ_Subotica
        /// </summary>
        private void Email_PJ_Subotica_MouseLeave(object sender, MouseEventArgs e)
        {
            Email_PJ_Subotica.Foreground = Brushes.LightYellow;
            ToolTipHeader.Text = "";
        }

        /// <summary>
        /// MouseLeft down click handled on the Email_PJ_Subotica
        /// </summary>
        private void Email_PJ_Subotica_Click(object sender, MouseButtonEventArgs e)
        {
            Operations.OpenWithDefaultProgram("mailto:office@vendor.example?subject=Kontakt");
        }




        /// <summary>
        /// MouseEnter, ... on the Email_PJ_Srbobran
        /// </summary>
        private void Email_PJ_Srbobran_MouseEnter(object sender, MouseEventArgs e)
        {
            Email_PJ_Srbobran.Foreground = Brushes.OrangeRed;
            ToolTipHeader.Text = TextConversion.Translate("Kontakt poslovne jedinice u Srbobranu");
        }

        /// <summary>
        /// MouseLeave, ... from the Email_PJ_Srbobran...
        /// </summary>
        private void Email_PJ_Srbobran_MouseLeave(object sender, MouseEventArgs e)
        {
            Email_PJ_Srbobran.Foreground = Brushes.LightYellow;
            ToolTipHeader.Text = "";
        }

        /// <summary>
        /// MouseLeft down click handled on the Email_PJ_Srbobran
        /// </summary>
        private void Email_PJ_Srbobran_Click(object sender, MouseButtonEventArgs e)
        {
            Operations.OpenWithDefaultProgram("mailto:branch@vendor.example?subject=Kontakt");
        }



        /// <summary>
        /// MouseEnter, ... on the Email_PJ_SW_Subotica
        /// </summary>
        private void Email_PJ_SW_Subotica_MouseEnter(object sender, MouseEventArgs e)
        {
            Email_PJ_SW_Subotica.Foreground = Brushes.OrangeRed;
            ToolTipHeader.Text = TextConversion.Translate("Kontakt razvojnog odeljenja");
        }

        /// <summary>
        /// MouseLeave, ... from the Email_PJ_SW_Subotica
        /// </summary>
        private void Email_PJ_SW_Subotica_MouseLeave(object sender, MouseEventArgs e)
        {
            Email_PJ_SW_Subotica.Foreground = Brushes.LightYellow;
            ToolTipHeader.Text = "";
        }

        /// <summary>
        /// MouseLeft down click handled on the Email_PJ_SW_Subotica
        /// </summary>
        private void Email_PJ_SW_Subotica_Click(object sender, MouseButtonEventArgs e)
        {
            Operations.OpenWithDefaultProgram("mailto:dev@vendor.example?subject=Kontakt");
        }




        /// <summary>
        /// MouseEnter, ... on the Company_Old_Website
        /// </summary>
        private void Company_Old_Website_MouseEnter(object sender, MouseEventArgs e)
        {
            Company_Old_Website.Foreground = Brushes.OrangeRed;
            ToolTipHeader.Text = TextConversion.Translate("Poseta naše informacione stranice");
        }

        /// <summary>
        /// MouseLeave, ... from the Company_Old_Website
        /// </summary>
        private void Company_Old_Website_MouseLeave(object sender, MouseEventArgs e)
        {
            Company_Old_Website.Foreground = Brushes.LightYellow;
            ToolTipHeader.Text = "";
        }

        /// <summary>
        /// MouseLeft down click handled on the Company_Old_Website
        /// </summary>
        private void Company_Old_Click(object sender, MouseButtonEventArgs e)
        {
            Operations.OpenWithDefaultProgram("https://www.vendor.example/info/");
        }



        /// <summary>
        /// MouseEnter, ... on the Company_New_Website
        /// </summary>
        private void Company_New_Website_MouseEnter(object sender, MouseEventArgs e)
        {
            Company_New_Website.Foreground = Brushes.OrangeRed;
            ToolTipHeader.Text = TextConversion.Translate("Poseta naše poslovne stranice");
        }

        /// <summary>
        /// MouseLeave, ... from the Company_New_Website
        /// </summary>
        private void Company_New_Website_MouseLeave(object sender, MouseEventArgs e)
        {
            Company_New_Website.Foreground = Brushes.LightYellow;
            ToolTipHeader.Text = "";
        }

        /// <summary>
        /// MouseLeft down click handled on the Company_New_Website
        /// </summary>
        private void Company_New_Website_Click(object sender, MouseButtonEventArgs e)
        {
            Operations.OpenWithDefaultProgram("https://www.vendor.example/");
        }


        /// <summary>
        /// MouseEnter, ...on the WebShop_QR_Code
        /// </summary>
        private void WebShopQrCode_MouseEnter(object sender, MouseEventArgs e)
        {
            WebShopQrCode.Opacity = 0.85;
            ToolTipHeader.Text = TextConversion.Translate("Poseta naše prodavnice");
        }

        /// <summary>
        /// MouseLeave, ... from the WebShop_QR_Code
        /// </summary>
        private void WebShopQrCode_MouseLeave(object sender, MouseEventArgs e)
        {
            WebShopQrCode.Opacity = 1;
            ToolTipHeader.Text = "";
        }

        /// <summary>
        /// MouseLeft down click handled on the WebShop_QR_Code
        /// </summary>
        private void WebShopQrCode_Click(object sender, MouseButtonEventArgs e)
        {
            Operations.OpenWithDefaultProgram("https://www.vendor.example/info/webshop.php?action=featured");
        }

        #endregion


        #region ArchiveBook_CRUD_Operations

        // Here goes the events belongs to CRUD operations ...
        // ... in other locations who belongs to NewEntry, Modify, Erase, View. 


        /// <summary>
        /// MouseEnter, Highlights handle on the InsertElement button...
        /// </summary>
        private void InsertElement_MouseEnter(object sender, MouseEventArgs e)
        {
            InsertElement.Opacity = 1.00;
            ToolTipHeader.Text = TextConversion.Translate("Upis");
        }

        /// <summary>
        /// MouseLeave, removes highlight handle on the InsertElement button...
        /// </summary>
        private void InsertElement_MouseLeave(object sender, MouseEventArgs e)
        {
            InsertElement.Opacity = 0.80;
            ToolTipHeader.Text = "";
        }

        /// <summary>
        /// Handled mouse click event over Insert button...
        /// </summary>
        private void InsertElement_Click(object sender, MouseButtonEventArgs e)
        {
            DoInsert();
        }


        /// <summary>
        /// Do insert here, so outside of here we will reduce the number of the same lines...
        /// </summary>
        private void DoInsert()
        {
            if (!CheckIfClassificationListIsEmpty()) 
                return;

            OperationIndex = (int)Operation.NewEntry;

            CustomMessageBox.Visibility = Visibility.Hidden;
            // Clears the row selection so the new-entry form is not tied to a row.
            ArchBookDataGrid.UnselectAll();

            if (SubjectIndex == (int)Subject.Book)
                ArchiveBookNewEntry();
            else
                CategoryNewEntry();
        }  

        /// <summary>
        /// MouseEnter, Highlights handle on the UpdateElement button...
        /// </summary>
        private void UpdateElement_MouseEnter(object sender, MouseEventArgs e)
        {
            UpdateElement.Opacity = 1.00;
            ToolTipHeader.Text = TextConversion.Translate("Modifikacija");
        }

        /// <summary>
        /// MouseLeave, removes highlight handle on the UpdateElement button...
        /// </summary>
        private void UpdateElement_MouseLeave(object sender, MouseEventArgs e)
        {
            UpdateElement.Opacity = 0.80;
            ToolTipHeader.Text = "";
        }

        /// <summary>
        /// Handled mouse click event over Update button...
        /// </summary>
        private void UpdateElement_Click(object sender, MouseButtonEventArgs e)
        {
            DoModify();
        }

        /// <summary>
        /// Do modify stuff here
        /// </summary>
        private void DoModify()
        {
            // Set before the panel opens, because the OK handler decides what to do from it.
            OperationIndex = (int)Operation.Modify;
            CustomMessageBox.Visibility = Visibility.Hidden;

            if (SubjectIndex == (int)Subject.Book)
                ArchiveBookModify();
            else
                CategoryModify();
        }

        /// <summary>
        /// MouseEnter, Highlights handle on the DeleteElement button...
        /// </summary>
        private void DeleteElement_MouseEnter(object sender, MouseEventArgs e)
        {
            DeleteElement.Opacity = 1.00;
            ToolTipHeader.Text = TextConversion.Translate("Brisanje");
        }

        /// <summary>
        /// MouseLeave, removes highlight handle on the erase button...
        /// </summary>
        private void DeleteElement_MouseLeave(object sender, MouseEventArgs e)
        {
            DeleteElement.Opacity = 0.80;
            ToolTipHeader.Text = "";
        }

        /// <summary>
        /// Handled mouse click event over Delete button...
        /// </summary>
        private void DeleteElement_Click(object sender, MouseButtonEventArgs e)
        {
            DoDelete();
        }

        /// <summary>
        /// Do delete stuff here
        /// </summary>
        private void DoDelete()
        {
            // Set before the panel opens, so the OK handler asks for delete confirmation.
            OperationIndex = (int)Operation.Erase;

            CustomMessageBox.Visibility = Visibility.Hidden;

            if (SubjectIndex == (int)Subject.Book)
                ArchiveBookDelete();
            else
                CategoryDelete();           
        }

        /// <summary>
        /// MouseEnter, Highlights handle on the PrintElement button...
        /// </summary>
        private void PrintElement_MouseEnter(object sender, MouseEventArgs e)
        {
            PrintElement.Opacity = 1.00;
            ToolTipHeader.Text = TextConversion.Translate("Štampanje");
        }

        /// <summary>
        /// MouseLeave, removes highlight handle on the print button...
        /// </summary>
        private void PrintElement_MouseLeave(object sender, MouseEventArgs e)
        {
            PrintElement.Opacity = 0.80;
            ToolTipHeader.Text = "";
        }

        /// <summary>
        /// Handled mouse click event over Print button...
        /// </summary>
        private void PrintElement_Click(object sender, MouseButtonEventArgs e)
        {
            // Demo mode blocks printing before anything else is checked.
            if (DemoVersion)
            {
                CustomMessageBox_Show(TextConversion.Translate("Program radi u demo verziji. Štampanje nije moguć pre registracije programa. Za registraciju kontaktirajte proizvođača."),
                                      TextConversion.Translate("Demo verzija"),
                                      CancelIcon,
                                      5000);

                return;
            }

            // The grid must hold rows of the current subject.
            if (!CheckArchBookDataGrid())
            {
                CustomMessageBox_Show(TextConversion.Translate("Tabela je prazna. Bez podataka nije moguće štampati."),
                                          TextConversion.Translate("Nema podataka"),
                                          WarningIcon,
                                          6000);
                return;
            }

            DoPrint();
        }

        /// <summary>
        /// Do print stuff here
        /// </summary>
        private void DoPrint()
        {
            // Printing is refused once the clock is more than seven days past program start. A
            // copy started at 10:00 on day D can print until 10:00 on day D + 7, and restarting
            // resets the start time.
            var DatePlus = ProgramStartDateTime.AddDays(7);

            if (DateTime.Now > DatePlus)   // Evaluate stupid age of Main Program instance
            {
                CustomMessageBox_Show(TextConversion.Translate("Sistemski datum i vreme su se dosta promenili od startovanja programa, pa zbog navedene promene štampani izveštaj više ne može biti validan. Za korekciju pokrenite ponovo aplikaciju i pokušajte štampanje ponovo."),
                                          TextConversion.Translate("Velika promena sistemskog datuma"),
                                          CancelIcon,
                                          0);

                return;
            }
            // Set only after the guards above pass.
            OperationIndex = (int)Operation.Print;

            CustomMessageBox.Visibility = Visibility.Hidden;

            if (SubjectIndex == (int)Subject.Book)
                ArchiveBookPreparePrint();
            else
                CategoryPrint();
        }

        #endregion


        #region Additional_Events

        // Here goes the anciliary events which are not handled before in this event handler...

        private void HoldingPeriodYears_Checked(object sender, RoutedEventArgs e)
        {
            // Also runs when IsChecked is set from code, for example when a category row is loaded
            // into the panel.
            stackpanelHoldingNumberOfYears.IsEnabled = true;
            stackpanelHoldingNumberOfYears.Visibility = Visibility.Visible;
            HoldingNumberOfYearsTextBox.IsReadOnly = false;
        }

        private void HoldingPeriodPermanent_Checked(object sender, RoutedEventArgs e)
        {
            stackpanelHoldingNumberOfYears.IsEnabled = false;
            stackpanelHoldingNumberOfYears.Visibility = Visibility.Hidden;
            HoldingNumberOfYearsTextBox.IsReadOnly = true;
        }

        /// <summary>
        /// MouseEnter, Highlights handle on the EntryPanelOkButton button...
        /// </summary>
        private void EntryPanelOkButton_MouseEnter(object sender, MouseEventArgs e)
        {
            ToolTipHeader.Text = TextConversion.Translate("Prihvati");
            EntryPanelOkButton.Opacity = 0.80;
        }

        /// <summary>
        /// MouseLeave, removes highlight handle on the EntryPanelOkButton button...
        /// </summary>
        private void EntryPanelOkButton_MouseLeave(object sender, MouseEventArgs e)
        {
            EntryPanelOkButton.Opacity = 1.00;
            ToolTipHeader.Text = "";
        }

        /// <summary>
        /// Handled mouse click event over EntryPanelOkButton button...
        /// </summary>
        private void EntryPanelOkButton_Click(object sender, MouseButtonEventArgs e)
        {
            // Book printing is handled separately here, because the panel then shows only the year
            // boxes and no entry fields. Both tests are plain booleans, so & without short-circuit
            // gives the same result as &&.
            if (OperationIndex == (int)Operation.Print & SubjectIndex == (int)Subject.Book)
            {
                // We have to check here the ReportYearFrom.Text & ReportYearTo.Text ...
                if (ReportYearFrom.Text == "" || ReportYearTo.Text == "")
                {
                    CustomMessageBox_Show(TextConversion.Translate("Interval godina ne može da ostane prazan."),
                                          TextConversion.Translate("Pogrešan interval"),
                                          WarningIcon,
                                          2000);
                    return;
                }

                // The years are compared as numbers, not as text. Both boxes take four digits at
                // most.
                if (Operations.GetNumberFromString(ReportYearFrom.Text, 0) > Operations.GetNumberFromString(ReportYearTo.Text, 0))
                {
                    CustomMessageBox_Show(TextConversion.Translate("Godina OD ne može biti veća od godine DO."),
                                          TextConversion.Translate("Pogrešan interval"),
                                          WarningIcon,
                                          2000);
                    return;
                }

                ArchiveBookPrint(ReportYearFrom.Text, ReportYearTo.Text);   // It will contain all logic to prepare, check and print files...

                return;
            }
            
            // Relies on NewEntry and Modify ranking below Erase in Operation. Apart from the book
            // print case above, any other value is treated as a delete and asks for confirmation.
            if (OperationIndex < (int)Operation.Erase)                      // if we are in NewEntry or Modify mode
            {
                if (!CheckEntryPanelValues())
                    return;
            }
            else
            {
                // Ask for delete confirmation first...
                if (!CustomDialog(@"Da li ste sigurni da želite izbrisati podatak iz baze ?",
                                  "Konfirmacija brisanja"))
                    return;
            }                      // if we are in Delete mode

            

            // Here we are fine in validity, and operation mode questions!
            CustomMessageBox.Visibility = Visibility.Hidden;

            // FormCommand...
            string command;

            if (SubjectIndex == (int)Subject.Book)
            {
                command = FormArchiveBookCommand();
            }
            else
            if (SubjectIndex == (int)Subject.Category)
            {
                command = FormCategoryCommand();
            }
            else
                command = "";

            // An empty command means OperationIndex matched no case in the command builders, or
            // the subject was neither book nor category.
            if (command == "")
            {
                CustomMessageBox_Show(TextConversion.Translate("Neuspešno formiranje bazne operacije."),
                                      TextConversion.Translate("Nevalidna operacija"),
                                      CancelIcon,
                                      5000);

                HideEntryPanel();
            }
            else
            {
                // An empty string back means success; otherwise it holds the error text shown to
                // the user.
                string sqliteresult = SqLiteDb.ExecuteNonQueryCommand(command);

                string itemType = SubjectIndex == (int)Subject.Book ? TextConversion.Translate("u arhivskoj knjizi") : TextConversion.Translate("u listi kategorija");
                
                if (sqliteresult == "")
                {
                    // The category list is read again so the book's combobox and DocCategories
                    // match the change before any further book entry.
                    if (SubjectIndex == (int)Subject.Category) 
                        IfDocCategoriesExist = PopulateDocCategoriesList();

                    // Reload datagrid controller...
                    LoadArchBookDataGrid();

                    CustomMessageBox_Show(TextConversion.Translate("Uspešno ažuriranje") + " " + itemType,
                                          TextConversion.Translate("Operacija uspešna"),
                                          OkIcon,
                                          1500);
                }
                else
                {
                    CustomMessageBox_Show(TextConversion.Translate("Došlo je do greške tokom ažuriranja") + " " + itemType + ": \r\n\r\n" + sqliteresult,
                                          TextConversion.Translate("Greška tokom ažuriranja") + " " + itemType,
                                          CancelIcon,
                                          0);
                }


                // Are multiple input operations allowed, and are we in input mode, otherwise hide panel...
                if (OperationIndex == (int)Operation.NewEntry && AppConfigSettings.MultipleEntries)
                {
                    // This runs after a failed save as well as a successful one. Hiding the panel
                    // and pausing half a second makes the fresh empty form visibly replace the
                    // saved one.
                    EntryPanelGrid.Visibility = Visibility.Hidden;
                    Wait(500);

                    if (SubjectIndex == (int)Subject.Book)
                        ArchiveBookNewEntry();
                    else
                        CategoryNewEntry();
                }
                else
                    HideEntryPanel();
            }
        }


        /// <summary>
        /// Create the SQLite (command) string based on input values and actual read and write mode...
        /// </summary>
        private string FormArchiveBookCommand()           // I can not use dapper when there are text issues with maVariables, so this one is here
        {
            string command;

            // Stored as two digits for day, two for month and four for year, with no separators.
            string date = EntryDatePicker.SelectedDate.Value.ToString("ddMMyyyy");

            // The storage term is read back from its display text. The translated " godina" suffix
            // is removed and the rest parsed as a number, so "10 godina" gives 10. Text without a
            // number gives the fallback -1, the same value categories use for permanent.
            int DocCtgStorageTerm = Operations.GetNumberFromString(DocStorageTermTextBox.Text.Replace(TextConversion.Translate(" godina"), ""), -1);   // -1 in this place is for permanently

            switch (OperationIndex)
            {
                case (int)Operation.NewEntry:
                    // Text values go through SqlText and numbers through SqlNumber. A quote in a
                    // note still leaves a statement that parses, and an empty year box is stored
                    // as NULL.
                    command = string.Format("INSERT INTO Main(SerialNumber, EntryDate, DocCreationYear, DocCessationYear, DoCClassificationSign," +
                                             "DocName, DocCtgStorageTerm, DocCtgApprovalsNumber, DocQuantityInStorageUnits, DocStorageLocation," +
                                             "DestructRecordNumAndDate, Note) " +
                                            "VALUES({0}, '{1}', {2}, {3}, '{4}', " +
                                            "'{5}', {6}, '{7}', '{8}', '{9}', " +
                                            "'{10}', '{11}'); ",
                                            SqlNumber(SerialNumberTextBox.Text),                // 0
                                            date,                                               // 1
                                            SqlNumber(CreationYearTextBox.Text),                // 2
                                            SqlNumber(CessationYearTextBox.Text),               // 3
                                            SqlText(ClassificationSignComboBox.Text),           // 4
                                            SqlText(DocContentTextBox.Text),                    // 5
                                            DocCtgStorageTerm,                                  // 6
                                            SqlText(DocCtgApprovalNumTextBox.Text),             // 7
                                            SqlText(QuantityTextBox.Text),                      // 8
                                            SqlText(LocationTextBox.Text),                      // 9
                                            SqlText(DestrRecNumDateTextBox.Text),               // 10
                                            SqlText(NoteTextBox.Text)                           // 11
                                            );
                    break;

                case (int)Operation.Modify:
                    // Rows are matched by SerialNumber, which the modify panel keeps read-only, so
                    // this update cannot change the key.
                    command = string.Format("UPDATE Main SET EntryDate = '{0}', DocCreationYear = {1}, DocCessationYear = {2}, " +
                                            "DoCClassificationSign = '{3}', DocName = '{4}', DocCtgStorageTerm = {5}, DocCtgApprovalsNumber = '{6}', DocQuantityInStorageUnits = '{7}', " +
                                            "DocStorageLocation = '{8}', DestructRecordNumAndDate = '{9}', Note = '{10}' WHERE SerialNumber = {11}",
                                            date,                                               // 0
                                            SqlNumber(CreationYearTextBox.Text),                // 1
                                            SqlNumber(CessationYearTextBox.Text),               // 2
                                            SqlText(ClassificationSignComboBox.Text),           // 3
                                            SqlText(DocContentTextBox.Text),                    // 4
                                            DocCtgStorageTerm,                                  // 5
                                            SqlText(DocCtgApprovalNumTextBox.Text),             // 6
                                            SqlText(QuantityTextBox.Text),                      // 7
                                            SqlText(LocationTextBox.Text),                      // 8
                                            SqlText(DestrRecNumDateTextBox.Text),               // 9
                                            SqlText(NoteTextBox.Text),                          // 10
                                            SqlNumber(SerialNumberTextBox.Text)                 // 11
                                            );
                    break;

                case (int)Operation.Erase:      // Keep in mind that the serial number can be missing, but it should be UNIQUE!!!
                    // Removes every row that carries this number.
                    command = "DELETE FROM Main WHERE SerialNumber = " + SqlNumber(SerialNumberTextBox.Text);
                    break;

                default:
                    command = "";
                    break;
            }

            return command;
        }

        /// <summary>
        /// Create the SQLite (command) string based on input values and actual read and write mode...
        /// </summary>
        private string FormCategoryCommand()           // I can not use dapper when there are text issues with maVariables, so this one is here
        {
            // Permanent is stored as -1. A years term with an empty box would give 0, but
            // CheckEntryPanelValues requires the box whenever Years is checked.
            int CtgStorageTerm = this.HoldingPeriodYears.IsChecked==true ? Operations.GetNumberFromString(this.HoldingNumberOfYearsTextBox.Text, 0) : -1;    // In here -1 is permanentely
            string command;

            switch (OperationIndex)
            {
                case (int)Operation.NewEntry:
                    command = string.Format("INSERT INTO Categories(ClassificationSign, Name, Description, CtgStorageTerm) " +
                                            "VALUES('{0}', '{1}', '{2}', {3});",
                                            SqlText(ClassificationSignTextBox.Text),      // 0
                                            SqlText(ClassificationNameTextBox.Text),      // 1
                                            SqlText(ClassificationDescrTextBox.Text),     // 2
                                            CtgStorageTerm                                // 3
                                            );
                    break;

                case (int)Operation.Modify:
                    // Keyed by ClassificationSign, which CategoryModify makes read-only, so the
                    // sign itself never changes here.
                    command = string.Format("UPDATE Categories SET Name = '{0}', Description = '{1}', CtgStorageTerm = {2} " +
                                            "WHERE ClassificationSign = '{3}'",
                                            SqlText(ClassificationNameTextBox.Text),      // 0
                                            SqlText(ClassificationDescrTextBox.Text),     // 1
                                            CtgStorageTerm,                               // 2
                                            SqlText(ClassificationSignTextBox.Text)       // 3
                                            );
                    break;

                case (int)Operation.Erase:
                    // Rows in Main that carry this sign are not touched by this statement.
                    command = "DELETE FROM Categories WHERE ClassificationSign = '" + SqlText(ClassificationSignTextBox.Text) + "'";
                    break;

                default:
                    command = "";
                    break;
            }

            return command;
        }


        private bool CheckEntryPanelValues()
        {
            string errorHeader = "";
            // The warning stays longer the more problems there are: 3500 ms plus 750 ms for each.
            // Three missing fields keep it on screen for 3500 + 3 × 750 = 5750 ms.
            int MessageLength = 3500;
            int MessageLengthIncrement = 750;

            switch(SubjectIndex)
            {
                case (int)Subject.Book:

                    // A true result means the demo cap applies, so validation stops here without
                    // listing missing fields.
                    if (CheckDemoLimitation())      // If return true, we are in limitation zone in Demo version
                        return false;

                    if(SerialNumberTextBox.Text == "")
                    {
                        errorHeader += "• " + TextConversion.Translate("Redni broj") + Environment.NewLine;
                        MessageLength += MessageLengthIncrement;
                    }

                    if (CreationYearTextBox.Text == "")
                    {
                        errorHeader += "• " + TextConversion.Translate("Godina nastanka OD") + Environment.NewLine;
                        MessageLength += MessageLengthIncrement;
                    }

                    if (CessationYearTextBox.Text == "")
                    {
                        errorHeader += "• " + TextConversion.Translate("Godina nastanka DO") + Environment.NewLine;
                        MessageLength += MessageLengthIncrement;
                    }

                    if (ClassificationSignComboBox.Text == "")
                    {
                        errorHeader += "• " + TextConversion.Translate("Klasifikaciona oznaka") + Environment.NewLine;
                        MessageLength += MessageLengthIncrement;
                    }

                    if (QuantityTextBox.Text == "")
                    {
                        errorHeader += "• " + TextConversion.Translate("Količina u jedinicama čuvanja") + Environment.NewLine;
                        MessageLength += MessageLengthIncrement;
                    }

                    if (LocationTextBox.Text == "")
                    {
                        errorHeader += "• " + TextConversion.Translate("Lokacija - prostorija i polica") + Environment.NewLine;
                        MessageLength += MessageLengthIncrement;
                    }

                    if (errorHeader != "") errorHeader = TextConversion.Translate("Za kompletan unos nedostaje:") + " \r\n" + Environment.NewLine + errorHeader;

                    // Validate document dates...
                    if (CreationYearTextBox.Text != "" && CessationYearTextBox.Text != "")
                    {
                        int StartYear = Operations.GetNumberFromString(CreationYearTextBox.Text, 0);
                        int EndYear = Operations.GetNumberFromString(CessationYearTextBox.Text, 0);

                        if (StartYear > EndYear)
                        {
                            errorHeader += "\r\n" + TextConversion.Translate("Godina nastanka DO je manja od godine nastanka OD") + Environment.NewLine;
                            MessageLength += MessageLengthIncrement;
                        }
                        else
                        {
                            // Also warn the entrance about the identical period and category. One may have several documents of the
                            // same category covering the same time interval, but it is unusual to have them...
                            if (ClassificationSignComboBox.Text != "")
                            {
                                string Query;
                                string ExcludeEditedRow = "";
                                // In modify mode the edited row is left out of the search,
                                // otherwise it would always overlap with itself.
                                if (OperationIndex == (int)Operation.Modify)
                                    ExcludeEditedRow = " AND NOT SERIALNUMBER = " + SqlNumber(SerialNumberTextBox.Text);

                                // Finds rows with the same sign whose period overlaps the new one.
                                // A row matches if it strictly encloses the new period, or if its
                                // start year or its end year falls inside it. With a new period
                                // 2015–2018, stored rows 2010–2020, 2016–2025 and 2012–2016 all
                                // match, while 2019–2022 does not. In SQLite AND binds tighter
                                // than OR, so the two range tests in the inner parentheses group
                                // as intended. SQLite column names are case-insensitive, so
                                // DocClassificationSign here finds the same column that the insert
                                // and update write as DoCClassificationSign.
                                Query = "SELECT * FROM Main WHERE DocClassificationSign = '" + SqlText(ClassificationSignComboBox.Text) + "'" + ExcludeEditedRow + " " +
                                         string.Format("AND ((DocCreationYear < {0} AND DocCessationYear > {1})", StartYear, EndYear) +
                                         string.Format("OR (DocCreationYear >= {0} AND DocCreationYear <= {1} ", StartYear, EndYear) +
                                         string.Format("OR DocCessationYear >= {0} AND DocCessationYear <= {1}))", StartYear, EndYear);

                                string Result = SqLiteDb.ExecuteScalarCommand(Query);

                                if (Result == "")
                                {
                                    // If the user declines, the overlap becomes a blocking entry
                                    // in the error list. If the user accepts, the save goes on as
                                    // if nothing were found.
                                    if (!CustomDialog("Dokumenti po definisanoj kategoriji su već uneti u datom periodu. \r\n\r\nDa li ste sigurni da želite dodati navedeni dokument?",
                                                      "Pitanje"))
                                    {
                                        errorHeader += "\r\n" + TextConversion.Translate("Dokumenti po definisanoj kategoriji već uneti u datom periodu") + Environment.NewLine;
                                        MessageLength += MessageLengthIncrement;
                                    }
                                }

                                else
                                if (Result != null)
                                {
                                    // Any other non-null result replaces the whole collected text,
                                    // so the missing-field list built above is not shown in that
                                    // case.
                                    errorHeader = Result;
                                    MessageLength += MessageLengthIncrement;
                                }
                            }
                        }
                    }
                    break;

                case (int)Subject.Category:

                    if (ClassificationSignTextBox.Text == "")
                    {
                        errorHeader += "• " + TextConversion.Translate("Klasifikaciona oznaka") + Environment.NewLine;
                        MessageLength += MessageLengthIncrement;
                    }

                    if (ClassificationNameTextBox.Text == "")
                    {
                        errorHeader += "• " + TextConversion.Translate("Naziv klasifikacije") + Environment.NewLine;
                        MessageLength += MessageLengthIncrement;
                    }
                
                    if (ClassificationDescrTextBox.Text == "")
                    {
                        errorHeader += "• " + TextConversion.Translate("Opis klasifikacije") + Environment.NewLine;
                        MessageLength += MessageLengthIncrement;
                    }

                    if(HoldingPeriodYears.IsChecked==true)   // Only for years, but permanently does not need validation
                    {
                        if (HoldingNumberOfYearsTextBox.Text == "")
                        {
                            errorHeader += "• " + TextConversion.Translate("Broj godina") + Environment.NewLine;
                            MessageLength += MessageLengthIncrement;
                        }

                        if (errorHeader != "") errorHeader = TextConversion.Translate("Za definisanje kategorije nedostaje:") + " \r\n" + Environment.NewLine + errorHeader;
                    }

                    break;


                default:
                
                    errorHeader += "• " + TextConversion.Translate("Nedefinisana greška");
                    MessageLength += MessageLengthIncrement;

                    break;
            }

            if (errorHeader != "")
            {
                CustomMessageBox_Show(errorHeader,
                                      TextConversion.Translate("Tabela je nepotpuna"),
                                      WarningIcon,
                                      MessageLength);
                return false;
            }

            return true;
        }

        /// <summary>
        /// MouseEnter, Highlights handle on the EntryPanelCancelButton button...
        /// </summary>
        private void EntryPanelCancelButton_MouseEnter(object sender, MouseEventArgs e)
        {
            ToolTipHeader.Text = TextConversion.Translate("Odustani");
            EntryPanelCancelButton.Opacity = 0.80;
        }

        /// <summary>
        /// MouseLeave, removes highlight handle on the EntryPanelCancelButton button...
        /// </summary>
        private void EntryPanelCancelButton_MouseLeave(object sender, MouseEventArgs e)
        {
            EntryPanelCancelButton.Opacity = 1.00;
            ToolTipHeader.Text = "";
        }

        /// <summary>
        /// Handled mouse click event over EntryPanelCancelButton button...
        /// </summary>
        private void EntryPanelCancelButton_Click(object sender, MouseButtonEventArgs e)
        {
            HideEntryPanel();
        }


        /// <summary>
        /// MouseEnter, Highlights handle on the EntryCompanyDataButton button...
        /// </summary>
        private void EntryCompanyDataButton_MouseEnter(object sender, MouseEventArgs e)
        {
            ToolTipHeader.Text = TextConversion.Translate("Unos podataka firme");
            EntryCompanyDataButton.Opacity = 0.80;
        }

        /// <summary>
        /// MouseLeave, removes highlight handle on the EntryCompanyDataButton button...
        /// </summary>
        private void EntryCompanyDataButton_MouseLeave(object sender, MouseEventArgs e)
        {
            EntryCompanyDataButton.Opacity = 1.00;
            ToolTipHeader.Text = "";
        }

        /// <summary>
        /// Handled mouse click event over EntryCompanyDataButton button...
        /// </summary>
        private void EntryCompanyDataButton_Click(object sender, MouseButtonEventArgs e)
        {
            CompanyDataEntryPanel();
        }


        /// <summary>
        /// MouseEnter, Highlights handle on the Back button...
        /// </summary>
        private void Back_MouseEnter(object sender, MouseEventArgs e)
        {
            ToolTipHeader.Text = TextConversion.Translate("Povratak u glavni meni");
        }

        /// <summary>
        /// MouseLeave, removes highlight handle on the Back button...
        /// </summary>
        private void Back_MouseLeave(object sender, MouseEventArgs e)
        {
            ToolTipHeader.Text = "";
        }

        /// <summary>
        /// Handled mouse click event over Back button...
        /// </summary>
        private void Back_Click(object sender, MouseButtonEventArgs e)
        {
            HideBookMenu();
            // Back hides every submenu, whichever one was open.
            HideCategoryMenu();
            HideProgramMenu();
            ShowMainMenu();
        }


        /// <summary>
        /// MouseEnter, Highlights handle on the ParentLevelButton...
        /// </summary>
        private void ParentLevel_MouseEnter(object sender, MouseEventArgs e)
        {
            ToolTipHeader.Text = TextConversion.Translate("Povratak u submeni");
        }

        /// <summary>
        /// MouseLeave, removes highlight handle on the ParentLevelButton...
        /// </summary>
        private void ParentLevel_MouseLeave(object sender, MouseEventArgs e)
        {
            ToolTipHeader.Text = "";
        }

        /// <summary>
        /// Handled mouse click event over ParentLevelButton...
        /// </summary>
        private void ParentLevel_Click(object sender, MouseButtonEventArgs e)
        {
            // Book and Category are the only subjects below Settings. They use the grid, the CRUD
            // panel and the report viewer.
            if (SubjectIndex < (int)Subject.Settings)
            {
                
                ReportPanel.Focusable = false;
                ReportPanel.Visibility = Visibility.Hidden;
                ReportPanel.IsEnabled = false;

                HideElementPanel();         // Can't escape without deleting the on screen data...

                ArchBookDataGrid.Visibility = Visibility.Hidden;
            }

            // Closes whichever program page is open. The Hide methods also bring back the program
            // submenu buttons.
            if (SubjectIndex == (int)Subject.Program)
            {
                HideSettings();
                HideRegistration();
                HideProgramInfo();
                HideCompany();
            }

            ParentLevelButton.Visibility = Visibility.Hidden;
            CustomMessageBox.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// MouseEnter, Highlights handle on the CustomMessageBox...
        /// </summary>
        private void CustomMessageBox_MouseEnter(object sender, MouseEventArgs e)
        {
            MessageConfirmationButton.Opacity = 0.90;
            ToolTipHeader.Text = TextConversion.Translate("Ukloni pročitanu poruku");
        }

        /// <summary>
        /// MouseLeave, removes highlight handle on the CustomMessageBox...
        /// </summary>
        private void CustomMessageBox_MouseLeave(object sender, MouseEventArgs e)
        {
            MessageConfirmationButton.Opacity = 1.00;
            ToolTipHeader.Text = "";
        }

        /// <summary>
        /// Handled mouse click event over CustomMessageBox...
        /// </summary>
        private void CustomMessageBox_Click(object sender, MouseButtonEventArgs e)
        {
            CustomMessageBox.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Ensures that numeric only is taken in to TextBoxes...
        /// </summary>
        private void NumericTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Blocks typed characters that are not numeric. The handler is also attached to a
            // StackPanel, which the tunnelling PreviewTextInput of the inner TextBox passes
            // through.
            if (!Operations.IsTextNumeric(e.Text))
            {
                e.Handled = true;
            }
        }
        #endregion

        #endregion

        #region View Setups

        // Here are the methods which takes part of screen controlling...

        /// <summary>
        /// Show the main menu button after its startup or a subject is cancelled...
        /// </summary>
        private void ShowMainMenu()
        {
            SubTitle.Text = TextConversion.Translate("Glavni meni");

            BookImage.Visibility = Visibility.Visible;
            CategoryImage.Visibility = Visibility.Visible;
            ProgramImage.Visibility = Visibility.Visible;
            ExportImage.Visibility = Visibility.Visible;
            ExitImage.Visibility = Visibility.Visible;
            BackButton.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Hide the main menu buttons as the next menu is shown...
        /// </summary>
        private void HideMainMenu()
        {
            BookImage.Visibility = Visibility.Hidden;
            CategoryImage.Visibility = Visibility.Hidden;
            ProgramImage.Visibility = Visibility.Hidden;
            ExportImage.Visibility = Visibility.Hidden;
            ExitImage.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Display controls in submenu pages...
        /// </summary>
        private void ShowSubControls()
        {
            NewEntry.Visibility = Visibility.Visible;
            NewEntryLabel.Visibility = Visibility.Visible;
            Modify.Visibility = Visibility.Visible;
            ModifyLabel.Visibility = Visibility.Visible;
            Erase.Visibility = Visibility.Visible;
            EraseLabel.Visibility = Visibility.Visible;
            View.Visibility = Visibility.Visible;
            ViewLabel.Visibility = Visibility.Visible;
            BackButton.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Hide submenu pages' button controls if they are changed by another operation...
        /// </summary>
        private void HideSubControls()
        {
            NewEntry.Visibility = Visibility.Hidden;
            NewEntryLabel.Visibility = Visibility.Hidden;
            Modify.Visibility = Visibility.Hidden;
            ModifyLabel.Visibility = Visibility.Hidden;
            Erase.Visibility = Visibility.Hidden;
            EraseLabel.Visibility = Visibility.Hidden;
            View.Visibility = Visibility.Hidden;
            ViewLabel.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Display controls in submenu pages...
        /// </summary>
        private void ShowProgramControls()
        {
            Settings.Visibility = Visibility.Visible;
            SettingsLabel.Visibility = Visibility.Visible;
            Registration.Visibility = Visibility.Visible;
            RegistrationLabel.Visibility = Visibility.Visible;
            About.Visibility = Visibility.Visible;
            AboutLabel.Visibility = Visibility.Visible;
            Manufacturer.Visibility = Visibility.Visible;
            ManufacturerLabel.Visibility = Visibility.Visible;
            BackButton.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Hide submenu pages' button controls if they are changed by another operation...
        /// </summary>
        private void HideProgramControls()
        {
            Settings.Visibility = Visibility.Hidden;
            SettingsLabel.Visibility = Visibility.Hidden;
            Registration.Visibility = Visibility.Hidden;
            RegistrationLabel.Visibility = Visibility.Hidden;
            About.Visibility = Visibility.Hidden;
            AboutLabel.Visibility = Visibility.Hidden;
            Manufacturer.Visibility = Visibility.Hidden;
            ManufacturerLabel.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Show submenu page for Archive book...
        /// </summary>
        private void ShowBookMenu()
        {
            SubTitle.Text = TextConversion.Translate("Ažuriranje arhivske knjige");

            ArchiveBookImage.Visibility = Visibility.Visible;
            ShowSubControls();
        }

        /// <summary>
        /// Hide submenu page for Archive book...
        /// </summary>
        private void HideBookMenu()
        {
            ArchiveBookImage.Visibility = Visibility.Hidden;
            HideSubControls();
        }

        /// <summary>
        /// Show submenu page for Categories...
        /// </summary>
        private void ShowCategoryMenu()
        {
            SubTitle.Text = TextConversion.Translate("Kategorije");

            NoteBookImage.Visibility = Visibility.Visible;
            ShowSubControls();
        }

        /// <summary>
        /// Hide submenu page for Categories...
        /// </summary>
        private void HideCategoryMenu()
        {
            NoteBookImage.Visibility = Visibility.Hidden;
            HideSubControls();
        }

        /// <summary>
        /// Show submenu page for Program operations...
        /// </summary>
        private void ShowProgramMenu()
        {
            SubTitle.Text = TextConversion.Translate("Programska podešavanja");

            ComputerImage.Visibility = Visibility.Visible;
            ShowProgramControls();
        }

        /// <summary>
        /// Hide submenu page for Program operations...
        /// </summary>
        private void HideProgramMenu()
        {
            ComputerImage.Visibility = Visibility.Hidden;
            HideProgramControls();
        }

        /// <summary>
        /// Show submenu page for CRUD running elements...
        /// </summary>
        private void ShowElementPanel()
        {
            ElementPanel.Visibility = Visibility.Visible;
            InsertElement.Visibility = Visibility.Visible;
            UpdateElement.Visibility = Visibility.Visible;
            DeleteElement.Visibility = Visibility.Visible;
            PrintElement.Visibility = Visibility.Visible;
            // Only one way back shows at a time: the bottom-left spot holds either Back or
            // ParentLevel.
            BackButton.Visibility = Visibility.Hidden;

            HideSubControls();

            ParentLevelButton.Visibility = Visibility.Visible;

        }

        /// <summary>
        /// Hide submenu page for CRUD running elements...
        /// </summary>
        private void HideElementPanel()
        {
            ElementPanel.Visibility = Visibility.Hidden;
            InsertElement.Visibility = Visibility.Hidden;
            UpdateElement.Visibility = Visibility.Hidden;
            DeleteElement.Visibility = Visibility.Hidden;
            PrintElement.Visibility = Visibility.Hidden;
            ParentLevelButton.Visibility = Visibility.Hidden;

            ShowSubControls();

            BackButton.Visibility = Visibility.Visible;
        }

        private void ShowEntryPanel(string GridsTitle = "")
        {
            // The grid is disabled so the selected row cannot change while the panel shows its
            // values.
            ArchBookDataGrid.IsEnabled = false;

            EntryPanelGrid.Visibility = Visibility.Visible;

            EntryPanelGridTitle.Text = GridsTitle;

            // While the panel is open it can only be left through OK or Cancel.
            ParentLevelButton.Visibility = Visibility.Hidden;

            if (SubjectIndex == (int)Subject.Book)
            {
                HideEntryPanelCategoryElements();

                ShowEntryPanelArchiveBookElements();
            }
            else
            {
                HideEntryPanelArchiveBookElements();
                ShowEntryPanelCategoryElements();
            }
        }

        private void HideEntryPanel()
        {
            // Also hides the company data button and re-enables the grid, which covers the print
            // path too.
            HidePickReportYearsPanel();

            EntryPanelGrid.Visibility = Visibility.Hidden;

            EntryPanelGridTitle.Text = "";

            ParentLevelButton.Visibility = Visibility.Visible;

            ArchBookDataGrid.IsEnabled = true;
        }

        /// <summary>
        /// Visibility of the entry fields is driven through IsEnabled. The styles inside
        /// EntryPanelGrid collapse any disabled TextBlock, TextBox, ComboBox, DatePicker or
        /// RadioButton. The category fields and the archive book fields share the same grid row, so
        /// only the enabled set takes up space. Disabling a StackPanel also disables its children,
        /// which collapses the labels inside it.
        /// </summary>
        private void ShowEntryPanelArchiveBookElements()
        {
            txtblockSerialNumber.IsEnabled = true;
            SerialNumberTextBox.IsEnabled = true;
            txtblockEntryDate.IsEnabled = true;
            EntryDatePicker.IsEnabled = true;
            stackpanelPeriod.IsEnabled = true;
            stackpanelInterval.IsEnabled = true;
            CreationYearTextBox.IsEnabled = true;
            CessationYearTextBox.IsEnabled = true;
            txtblockDocClassificationSign.IsEnabled = true;
            ClassificationSignComboBox.IsEnabled = true;
            stackpanelDocContentName.IsEnabled = true;
            DocContentTextBox.IsEnabled = true;
            txtblockDocDescription.IsEnabled = true;
            DocDescriptionReadOnlyTextBox.IsEnabled = true;
            stackpanelDocStorageTerm.IsEnabled = true;
            DocStorageTermTextBox.IsEnabled = true;
            stackpanelDocCtgApprovalNum.IsEnabled = true;
            DocCtgApprovalNumTextBox.IsEnabled = true;
            stackpanelQuantity.IsEnabled = true;
            QuantityTextBox.IsEnabled = true;
            stackpanelLocation.IsEnabled = true;
            LocationTextBox.IsEnabled = true;
            stackpanelDestrRecNumDate.IsEnabled = true;
            DestrRecNumDateTextBox.IsEnabled = true;
            txtblockNote.IsEnabled = true;
            NoteTextBox.IsEnabled = true;
        }

        /// <summary>
        /// Also called at load, so the panel starts with no field set showing until ShowEntryPanel
        /// enables one.
        /// </summary>
        private void HideEntryPanelArchiveBookElements()
        {

            txtblockSerialNumber.IsEnabled = false;
            SerialNumberTextBox.IsEnabled = false;
            txtblockEntryDate.IsEnabled = false;
            EntryDatePicker.IsEnabled = false;
            stackpanelPeriod.IsEnabled = false;
            stackpanelInterval.IsEnabled = false;
            CreationYearTextBox.IsEnabled = false;
            CessationYearTextBox.IsEnabled = false;
            txtblockDocClassificationSign.IsEnabled = false;
            ClassificationSignComboBox.IsEnabled = false;
            stackpanelDocContentName.IsEnabled = false;
            DocContentTextBox.IsEnabled = false;
            txtblockDocDescription.IsEnabled = false;
            DocDescriptionReadOnlyTextBox.IsEnabled = false;
            stackpanelDocStorageTerm.IsEnabled = false;
            DocStorageTermTextBox.IsEnabled = false;
            stackpanelDocCtgApprovalNum.IsEnabled = false;
            DocCtgApprovalNumTextBox.IsEnabled = false;
            stackpanelQuantity.IsEnabled = false;
            QuantityTextBox.IsEnabled = false;
            stackpanelLocation.IsEnabled = false;
            LocationTextBox.IsEnabled = false;
            stackpanelDestrRecNumDate.IsEnabled = false;
            DestrRecNumDateTextBox.IsEnabled = false;
            txtblockNote.IsEnabled = false;
            NoteTextBox.IsEnabled = false;
        }

        private void ShowEntryPanelCategoryElements()
        {
            txtblockClassificationSign.IsEnabled = true;
            ClassificationSignTextBox.IsEnabled = true;
            txtblockClassificationName.IsEnabled = true;
            ClassificationNameTextBox.IsEnabled = true;
            txtblockClassificationDescr.IsEnabled = true;
            ClassificationDescrTextBox.IsEnabled = true;
            txtblockClassificationTerm.IsEnabled = true;
            HoldingPeriodYears.IsEnabled = true;
            HoldingPeriodPermanent.IsEnabled = true;
            stackpanelHoldingNumberOfYears.IsEnabled = true;
            HoldingNumberOfYearsTextBox.IsEnabled = true;
        }

        private void HideEntryPanelCategoryElements()
        {
            txtblockClassificationSign.IsEnabled = false;
            ClassificationSignTextBox.IsEnabled = false;
            txtblockClassificationName.IsEnabled = false;
            ClassificationNameTextBox.IsEnabled = false;
            txtblockClassificationDescr.IsEnabled = false;
            ClassificationDescrTextBox.IsEnabled = false;
            txtblockClassificationTerm.IsEnabled = false;
            HoldingPeriodYears.IsEnabled = false;
            HoldingPeriodPermanent.IsEnabled = false;
            stackpanelHoldingNumberOfYears.IsEnabled = false;
            HoldingNumberOfYearsTextBox.IsEnabled = false;
        }

        /// <summary>
        /// Shows ParentLevel in place of Back while a program page is open.
        /// </summary>
        private void ShowProgramSubSettings()
        {
            BackButton.Visibility = Visibility.Hidden;
            HideProgramControls();
            ParentLevelButton.Visibility = Visibility.Visible;
        }

        private void HideProgramSubSettings()
        {
            ParentLevelButton.Visibility = Visibility.Hidden;
            ShowProgramControls();
            BackButton.Visibility = Visibility.Visible;
        }

        private void ShowSettings()
        {
            MaximizeScreenImg.Visibility = Visibility.Visible;
            MaximizeScreenLabel.Visibility = Visibility.Visible;
            Language.Visibility = Visibility.Visible;
            LanguageLabel.Visibility = Visibility.Visible;
            InputStyle.Visibility = Visibility.Visible;
            InputStyleLabel.Visibility = Visibility.Visible;
            ExportDb.Visibility = Visibility.Visible;
            ExportDbLabel.Visibility = Visibility.Visible;
            ImportDb.Visibility = Visibility.Visible;
            ImportDbLabel.Visibility = Visibility.Visible;
            ShowProgramSubSettings();
        }

        private void HideSettings()
        {
            MaximizeScreenImg.Visibility = Visibility.Hidden;
            MaximizeScreenLabel.Visibility = Visibility.Hidden;
            Language.Visibility = Visibility.Hidden;
            LanguageLabel.Visibility = Visibility.Hidden;
            InputStyle.Visibility = Visibility.Hidden;
            InputStyleLabel.Visibility = Visibility.Hidden;
            ExportDb.Visibility = Visibility.Hidden;
            ExportDbLabel.Visibility = Visibility.Hidden;
            ImportDb.Visibility = Visibility.Hidden;
            ImportDbLabel.Visibility = Visibility.Hidden;
            HideProgramSubSettings();
        }

        /// <summary>
        /// Shown inside EntryPanelGrid with both field sets hidden, so the panel holds only the two
        /// year boxes.
        /// </summary>
        private void ShowPickReportYearsPanel()
        {
            ReportDatesPan.IsEnabled = true;
            ReportDatesPan.Visibility = Visibility.Visible;

            ReportYearFrom.IsEnabled = true;
            ReportYearFrom.Focusable = true;
            ReportYearFrom.Visibility = Visibility.Visible;

            ReportYearTo.IsEnabled = true;
            ReportYearTo.Focusable = true;
            ReportYearTo.Visibility = Visibility.Visible;

            ArchBookDataGrid.IsEnabled = false;

            ReportYearFrom.Focus();
            // Puts the caret after the default year.
            ReportYearFrom.Select(ReportYearFrom.Text.Length, 0);
        }

        private void HidePickReportYearsPanel()
        {
            ReportDatesPan.Visibility = Visibility.Hidden;
            ReportDatesPan.IsEnabled = false;

            ReportYearFrom.Visibility = Visibility.Hidden;
            ReportYearFrom.Focusable = false;
            ReportYearFrom.IsEnabled = false;

            ReportYearTo.Visibility = Visibility.Hidden;
            ReportYearTo.IsEnabled = false;
            ReportYearTo.Focusable = false;
            
            EntryCompanyDataButton.Visibility = Visibility.Hidden;

            ArchBookDataGrid.IsEnabled = true;
        }

        /// <summary>
        /// Fills the categories list and the classification sign combobox from the database...
        /// </summary>
        /// <returns>bool</returns>
        private bool PopulateDocCategoriesList()
        {
            // The ID list, the combobox and DocCategories are rebuilt together, so combobox item i
            // always refers to DocCategories row i.
            DocCategoryID.Clear();
            ClassificationSignComboBox.Items.Clear();

            DocCategories = SqLiteDb.GetDataTable("SELECT * FROM Categories", null, -1);

            // An empty table leaves the combobox empty. CheckIfClassificationListIsEmpty then uses
            // that to refuse archive book entries.
            if (DocCategories.Rows.Count < 1)
                return false;

            for (int i = 0; i < DocCategories.Rows.Count; i++)
            {
                DocCategoryID.Add(DocCategories.Rows[i]["ClassificationSign"].ToString());
                ClassificationSignComboBox.Items.Add(DocCategories.Rows[i]["ClassificationSign"].ToString());
            }

            return true;
        }

        /// <summary>
        /// Checks whether the data grid holds any rows.
        /// </summary>
        /// <returns>bool</returns>
        private bool CheckArchBookDataGrid()
        {
            if (ArchBookDataGrid.Items.Count > 0)      // Might be 0 0r something else
                return true;
            else
                return false;
        }


        private bool CheckArchBookDataGridProperSelection()
        {
            // Exactly one selected row is required; none or several are refused.
            if (ArchBookDataGrid.SelectedItems.Count != 1)
                return false;

            return true;
        }


        /// <summary>
        /// Loads all books in Archive Book, then returns the result in DataGrid
        /// </summary>
        internal void LoadArchBookDataGrid()
        {
            string query, subject;
            string[] headers;
            int StorageTermColumn;
            string OrderBy;

            if (SubjectIndex == (int)Subject.Book)
            {
                subject = "Main";
                // A LanguageIndex above 0 selects the Latin headers and 0 the Cyrillic ones, as in
                // SetupLabels.
                headers = AppConfigSettings.LanguageIndex > 0 ? MainTableHeaderNameSrb : MainTableHeaderNameSrbCyr;
                StorageTermColumn = 6;
                OrderBy = " ORDER BY SerialNumber DESC";    // Otherwise it is sorted in creation time
            }
            else
            {
                subject = "Categories";
                headers = AppConfigSettings.LanguageIndex > 0 ? DocCategoryTableHeaderNameSrb : DocCategoryTableHeaderNameSrbCyr;
                StorageTermColumn = 3;
                // Without ORDER BY, SQLite gives no guaranteed row order.
                OrderBy = "";
            }

            query = "SELECT * from " + subject + OrderBy;

            System.Data.DataTable table = SqLiteDb.GetDataTable(query, headers, StorageTermColumn);

            // Setting a new view clears the current selection.
            ArchBookDataGrid.ItemsSource = table.DefaultView;
            ArchBookDataGrid.Visibility = Visibility.Visible;
        }

        // Handles source population of the individual cells of the DataGrid control...
        private void ArchBookDataGrid_AutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            // The cast gives null for a column that is not a text column, so every column in the
            // view is expected to be text. Wrapping lets long names and notes show in full.
            var column = e.Column as DataGridTextColumn;
            var element_style = new Style(typeof(TextBlock));
            element_style.Setters.Add(new Setter(TextBlock.TextWrappingProperty, TextWrapping.Wrap));
            element_style.Setters.Add(new Setter(TextBlock.VerticalAlignmentProperty, VerticalAlignment.Center));
            column.ElementStyle = element_style;
            column.Binding = new System.Windows.Data.Binding("[" + e.PropertyName + "]");     // The row's indexer takes a header with "." whole
        }



        #region Main Subjects Showup Controller Panels...


        /// <summary>
        /// Prepare and fill the Entry Panel with default values for archive book
        /// </summary>
        /// <returns>void</returns>
        private void NullifyEntryPanelArchiveBookElements()
        {
            SerialNumberTextBox.Text = "";
            // The entry date defaults to today; every other field starts empty.
            EntryDatePicker.SelectedDate = DateTime.Today;
            CreationYearTextBox.Text = "";
            CessationYearTextBox.Text = "";
            ClassificationSignComboBox.Text = "";
            DocContentTextBox.Text = "";
            DocDescriptionReadOnlyTextBox.Text = "";
            DocStorageTermTextBox.Text = "";
            DocCtgApprovalNumTextBox.Text = "";
            QuantityTextBox.Text = "";
            LocationTextBox.Text = "";
            DestrRecNumDateTextBox.Text = "";
            NoteTextBox.Text = "";

            ReadAndWriteEntryPanelArchiveBookElements();
        }

        /// <summary>
        /// Prepare and fill the Entry Panel with default values for categories...
        /// </summary>
        /// <returns>void</returns>
        private void NullifyEntryPanelCategoryElements()
        {
            ClassificationSignTextBox.Text = "";
            ClassificationNameTextBox.Text = "";
            ClassificationDescrTextBox.Text = "";
            HoldingPeriodYears.IsChecked = true;
            HoldingNumberOfYearsTextBox.Text = "";

            ReadAndWriteEntryPanelCategoryElements();
        }

        /// <summary>
        /// Filling the Entry Panel with suitable values for archive book 
        /// </summary>
        /// <returns>void</returns>
        private void PopulateEntryPanelArchiveBookElements()
        {
            // Get the selected row
            System.Data.DataRowView row = (System.Data.DataRowView)ArchBookDataGrid.SelectedItem;

            // Convert them in to string...
            SerialNumberTextBox.Text = row.Row.ItemArray[0].ToString();
            // The date column text must follow dd.MM.yyyy. including the trailing dot, or
            // ParseExact throws. Item positions 0 to 11 follow the column order of Main, the same
            // order as MainTableHeaderNameSrb.
            EntryDatePicker.SelectedDate = DateTime.ParseExact(row.Row.ItemArray[1].ToString(), "dd.MM.yyyy.", CultureInfo.InvariantCulture);
            CreationYearTextBox.Text = row.Row.ItemArray[2].ToString();
            CessationYearTextBox.Text = row.Row.ItemArray[3].ToString();
            int classSignIndex = GetClassificationSignComboBox_Index_By_Value(row.Row.ItemArray[4].ToString());
            // A sign missing from the category list falls back to the first category.
            if (classSignIndex < 0) classSignIndex = 0;
            ClassificationSignComboBox.SelectedIndex = classSignIndex;
            DocContentTextBox.Text = row.Row.ItemArray[5].ToString();
            DocDescriptionReadOnlyTextBox.Text = DocCategories.Rows[classSignIndex]["Description"].ToString();
            DocStorageTermTextBox.Text = row.Row.ItemArray[6].ToString();
            DocCtgApprovalNumTextBox.Text = row.Row.ItemArray[7].ToString();
            QuantityTextBox.Text = row.Row.ItemArray[8].ToString();
            LocationTextBox.Text = row.Row.ItemArray[9].ToString();
            DestrRecNumDateTextBox.Text = row.Row.ItemArray[10].ToString();
            NoteTextBox.Text = row.Row.ItemArray[11].ToString();
        }

        /// <summary>
        /// Filling the Entry Panel with suitable values for categories
        /// </summary>
        /// <returns>void</returns>
        private void PopulateEntryPanelCategoryElements()
        {
            // Get the selected row
            System.Data.DataRowView row = (System.Data.DataRowView)ArchBookDataGrid.SelectedItem;

            // Convert them in to string...
            ClassificationSignTextBox.Text = row.Row.ItemArray[0].ToString();
            ClassificationNameTextBox.Text = row.Row.ItemArray[1].ToString();
            ClassificationDescrTextBox.Text = row.Row.ItemArray[2].ToString();

            // Only the digits of the shown term are kept, so "10 godina" gives 10. A term with no
            // digits gives the fallback -1 and selects Permanent.
            int Number = Operations.GetNumberFromString(string.Concat(row.Row.ItemArray[3].ToString().Where(c => char.IsDigit(c))), -1);                // -1 for permanently
            if (Number  < 0)
            {
                HoldingNumberOfYearsTextBox.Text = "";
                // Setting IsChecked raises the Checked handlers, which show or hide the years box.
                HoldingPeriodYears.IsChecked = false;
                HoldingPeriodPermanent.IsChecked = true;
            }
            else
            {
                HoldingPeriodYears.IsChecked = true;
                HoldingPeriodPermanent.IsChecked = false;
                HoldingNumberOfYearsTextBox.Text = Number.ToString();
            }
        }

        /// <summary>
        /// Activate readandwrite mode for Archive book's Entry Panel...
        /// </summary>
        /// <returns>void</returns>
        private void ReadAndWriteEntryPanelArchiveBookElements()
        {
            // Make active boxes read and write...
            SerialNumberTextBox.IsReadOnly = false;
            // The date picker is locked through Focusable rather than IsEnabled, because a
            // disabled picker would be collapsed by the panel style.
            EntryDatePicker.Focusable = true;
            CreationYearTextBox.IsReadOnly = false;
            CessationYearTextBox.IsReadOnly = false;
            // IsReadOnly on this non-editable ComboBox does not stop picking an item from the
            // list. The static flag set next makes the DropDownOpened handler close the list at
            // once.
            ClassificationSignComboBox.IsReadOnly = false;
            ClassificationSignComboBox_IsEnabled = true;
            DocCtgApprovalNumTextBox.IsReadOnly = false;
            QuantityTextBox.IsReadOnly = false;
            LocationTextBox.IsReadOnly = false;
            DestrRecNumDateTextBox.IsReadOnly = false;
            NoteTextBox.IsReadOnly = false;
        }

        /// <summary>
        /// Activate the read only mode for Archive book Entry Panel...
        /// </summary>
        /// <returns>void</returns>
        private void ReadOnlyEntryPanelArchiveBookElements()
        {
            // Make active boxes read only...
            SerialNumberTextBox.IsReadOnly = true;
            EntryDatePicker.Focusable = false;
            CreationYearTextBox.IsReadOnly = true;
            CessationYearTextBox.IsReadOnly = true;
            ClassificationSignComboBox.IsReadOnly = true;
            ClassificationSignComboBox_IsEnabled = false;
            DocCtgApprovalNumTextBox.IsReadOnly = true;
            QuantityTextBox.IsReadOnly = true;
            LocationTextBox.IsReadOnly = true;
            DestrRecNumDateTextBox.IsReadOnly = true;
            NoteTextBox.IsReadOnly = true;
        }

        /// <summary>
        /// Activate the read and write mode for Category Entry Panel...
        /// </summary>
        /// <returns>void</returns>
        private void ReadAndWriteEntryPanelCategoryElements()
        {
            // Make active boxes read and writes...
            ClassificationSignTextBox.IsReadOnly = false;
            ClassificationNameTextBox.IsReadOnly = false;
            ClassificationDescrTextBox.IsReadOnly = false;
            // The radio buttons are locked through Focusable and IsHitTestVisible rather than
            // IsEnabled, since disabling them would collapse them under the panel style.
            HoldingPeriodYears.Focusable = true;
            HoldingPeriodYears.IsHitTestVisible = true;
            HoldingPeriodPermanent.Focusable = true;
            HoldingPeriodPermanent.IsHitTestVisible = true;
            HoldingNumberOfYearsTextBox.IsReadOnly = false;
        }

        /// <summary>
        /// Activate the Read only mode for Category Entry Panel...
        /// </summary>
        /// <returns>void</returns>
        private void ReadOnlyEntryPanelCategoryElements()
        {
            // Make active boxes read only...
            ClassificationSignTextBox.IsReadOnly = true;
            ClassificationNameTextBox.IsReadOnly = true;
            ClassificationDescrTextBox.IsReadOnly = true;
            HoldingPeriodYears.Focusable = false;
            HoldingPeriodYears.IsHitTestVisible = false;
            HoldingPeriodPermanent.Focusable = false;
            HoldingPeriodPermanent.IsHitTestVisible = false;
            HoldingNumberOfYearsTextBox.IsReadOnly = true;
        }

        /// <summary>
        /// Performs Archive book database new entry. Works together with nullification, readandwrite and entry panel switching methods...
        /// </summary>
        /// <returns>void</returns>
        private void ArchiveBookNewEntry()
        {
            NullifyEntryPanelArchiveBookElements();               // Reset Entry Panel at the standard level

            ShowEntryPanel(TextConversion.Translate("Novi upis u arhivsku knjigu"));       // Set header title to default

            // Proposes one above the highest stored serial number. The text is selected so that
            // typing replaces it.
            SerialNumberTextBox.Text = SqLiteDb.ReadSQLiteCommand("SELECT MAX (SerialNumber + 1) from Main;");

            SerialNumberTextBox.Select(0, SerialNumberTextBox.Text.Length);

            CheckDemoLimitation(false);

            SerialNumberTextBox.Focus();
        }

        /// <summary>
        /// Performs Archive book database modify operation. Works together with nullification, readandwrite and entry panel switching methods...
        /// </summary>
        /// <returns>void</returns>
        private void ArchiveBookModify()
        {
            if (!CheckArchBookDataGrid())
            {
                CustomMessageBox_Show(TextConversion.Translate("Tabela arhivske knjige je prazna. Ne možete menjati podatke koji nisu upisani."),
                                      TextConversion.Translate( "Nema podataka"),
                                      WarningIcon,
                                      6000);
            }
            else
                if (!CheckArchBookDataGridProperSelection())
            {
                CustomMessageBox_Show(TextConversion.Translate("Da biste modifikovali podatak morate izabrati odgovarajući red iz tabele arhivske knjige. Kliknite na red, pa na ikonu modifikacije na dnu panela."),
                                          TextConversion.Translate("Nema selekcije za modifikaciju u arhivskoj knjizi"),
                                          WarningIcon,
                                          8000);
            }
            else
            {
                PopulateEntryPanelArchiveBookElements();

                ReadAndWriteEntryPanelArchiveBookElements();

                SerialNumberTextBox.IsReadOnly = true;      // No modifications allowed due to the purpose of this App!

                ShowEntryPanel(TextConversion.Translate("Modifikacija u arhivskoj knjizi"));
            }
        }

        /// <summary>
        /// Performs Archive book database delete operation. Works together with nullification, readandwrite and entry panel switching methods...
        /// </summary>
        /// <returns>void</returns>
        private void ArchiveBookDelete()
        {
            if (!CheckArchBookDataGrid())
            {
                CustomMessageBox_Show(TextConversion.Translate("Tabela arhivske knjige je prazna. Ne možete brisati podatak koji još nije upisan."),
                                      TextConversion.Translate("Nema podataka"),
                                      WarningIcon,
                                      6000);
            }
            else
                if (!CheckArchBookDataGridProperSelection())
            {
                CustomMessageBox_Show(TextConversion.Translate("Da biste izbrisali podatak morate izabrati odgovarajući red iz tabele arhivske knjige. Kliknite na red, pa na ikonu brisanja na dnu panela."),
                                          TextConversion.Translate("Nema selekcije za brisanje iz arhivske knjige"),
                                          WarningIcon,
                                          8000);
            }
            else
            {
                PopulateEntryPanelArchiveBookElements();

                ReadOnlyEntryPanelArchiveBookElements();

                ShowEntryPanel(TextConversion.Translate("Brisanje u arhivskoj knjizi"));
            }
        }


        /// <summary>
        /// Performs Archive book database print preperation. Works together with nullification, readandwrite and entry panel switching methods...
        /// </summary>
        /// <returns>void</returns>
        private void ArchiveBookPreparePrint()
        {
            // The print panel is set up by hand rather than through ShowEntryPanel, which would
            // enable one of the field sets.
            EntryPanelGrid.Visibility = Visibility.Visible;

            EntryPanelGridTitle.Text = TextConversion.Translate("Štampanje iz arhivske knjige");

            ParentLevelButton.Visibility = Visibility.Hidden;

            HideEntryPanelCategoryElements();

            HideEntryPanelArchiveBookElements();

            ShowPickReportYearsPanel();

            // The pause lets the year panel be drawn before the company data dialog may open over
            // it.
            Wait(750);

            EntryCompanyDataButton.Visibility = Visibility.Visible;

            // Only a false result, a cancelled dialog, brings the warning. Printing checks the
            // company data again in ArchiveBookPrint.
            if (AppConfigSettings.FullCompanyName == "" || AppConfigSettings.FullAddress == "" || AppConfigSettings.ExactTIN == "" || AppConfigSettings.RegId == "")
                if (CompanyDataEntryPanel()==false)
                CustomMessageBox_Show(TextConversion.Translate("Odlučili ste da kasnije ćete ispuniti podatke.") + "\r\n\r\n" +
                                      TextConversion.Translate("Podaci Vaše firme moraju biti vidljivi na štampanom materijalu."),
                                      TextConversion.Translate("Odustanak"),
                                      WarningIcon,
                                      6000);
        }

        /// <summary>
        /// Performs Archive book database print. Works together with nullification, readandwrite and entry panel switching methods...
        /// </summary>
        /// <returns>void</returns>
        private void ArchiveBookPrint(string YearFrom, string YearTo)
        {
            // Printing needs all four company values. Declining the dialog here ends the print.
            if (AppConfigSettings.FullCompanyName == "" || AppConfigSettings.FullAddress == "" || AppConfigSettings.ExactTIN == "" || AppConfigSettings.RegId == "")
                if (CompanyDataEntryPanel() == false)
                {
                    CustomMessageBox_Show(TextConversion.Translate("Niste ispunili podatke firme.") + "\r\n\r\n" +
                                          TextConversion.Translate("Podaci Vaše firme moraju biti vidljivi na štampanom materijalu."),
                                          TextConversion.Translate("Nedostatak podataka firme"),
                                          CancelIcon,
                                          0);
                    return;
                }

            // Fills SqLiteDb.archDocuments for the chosen years; the count below is read from it.
            SqLiteDb.PrepareMainBookForPrinting(YearFrom, YearTo);

            if (SqLiteDb.archDocuments.Count < 1)
            {
                CustomMessageBox_Show(TextConversion.Translate("Štampanje nije moguć, pošto nema podataka u bazi u definisanom vremenskom intervalu."),
                                      TextConversion.Translate("Nema podataka"),
                                      CancelIcon,
                                      3000);
            }
            else
            {
                // List of time definition

                List<PrintingInterval> PrintingIntervals = new List<PrintingInterval>();
                // The report takes the interval as a data source, so it is wrapped in a
                // one-element list.
                PrintingIntervals.Add(new PrintingInterval() { YearFrom = YearFrom, YearTo = YearTo });

                HidePickReportYearsPanel();

                EntryPanelGrid.Visibility = Visibility.Hidden;

                ParentLevelButton.Visibility = Visibility.Visible;

                ReportPanel.IsEnabled = true;
                ReportPanel.Visibility = Visibility.Visible;
                ReportPanel.Focusable = true;
                MainReport.Enabled = true;

                // The resource name is the default namespace, the folder and the file name of the
                // embedded .rdlc. The data source names below must match the datasets defined in
                // that file.
                MainReport.LocalReport.ReportEmbeddedResource = "ArchiveBook.ReportSchemes.ArchBookMainReport.rdlc";

                // Page settings are read, changed and written back. The book report is landscape
                // and the category report portrait.
                PageSettings pg = MainReport.GetPageSettings();
                pg.Landscape = true;
                MainReport.SetPageSettings(pg);

                // Cleared first so that sources from the other report do not remain.
                MainReport.LocalReport.DataSources.Clear();
                MainReport.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("ArchBookMainDataSet", SqLiteDb.archDocuments));
                MainReport.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("CompanyInformation", AppConfigSettings.companyInfo));
                MainReport.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("ArchBookCheckingYearInterval", PrintingIntervals));

                MainReport.RefreshReport();

                MainReport.Visible = true;
            }
        }
        #endregion

        #region Category Subjects Showup Controller Panels...
        /// <summary>
        /// Performs Categories database new entry. Works together with nullification, readandwrite and entry panel switching methods...
        /// </summary>
        /// <returns>void</returns>
        private void CategoryNewEntry()
        {
            NullifyEntryPanelCategoryElements();

            ShowEntryPanel(TextConversion.Translate("Novi upis u listu kategorija"));          // Set header title to default

            ClassificationSignTextBox.Focus();
        }

        /// <summary>
        /// Performs Categories database modify operation. Works together with nullification, readandwrite and entry panel switching methods...
        /// </summary>
        /// <returns>void</returns>
        private void CategoryModify()
        {
            if (!CheckArchBookDataGrid())
            {
                CustomMessageBox_Show(TextConversion.Translate("Tabela liste kategorija je prazna. Ne možete menjati podatke koji nisu upisani."),
                                          TextConversion.Translate("Nema podataka"),
                                          WarningIcon,
                                          6000);
            }
            else
                if (!CheckArchBookDataGridProperSelection())
            {
                CustomMessageBox_Show(TextConversion.Translate("Da biste modifikovali podatak morate izabrati odgovarajući red iz tabele lista kategorije. Kliknite na red, pa na ikonu modifikacije na dnu panela."),
                                          TextConversion.Translate("Nema selekcije za brisanje iz lista kategorije"),
                                          WarningIcon,
                                          8000);
            }
            else
            {
                PopulateEntryPanelCategoryElements();

                ReadAndWriteEntryPanelCategoryElements();

                ClassificationSignTextBox.IsReadOnly = true;      // No modifications allowed due to main purpose 

                ShowEntryPanel(TextConversion.Translate("Modifikacija u listi kategorija"));
            }
        }

        /// <summary>
        /// Performs Categories database delete operation. Works together with nullification, readandwrite and entry panel switching methods...
        /// </summary>
        /// <returns>void</returns>
        private void CategoryDelete()
        {
           if (!CheckArchBookDataGrid())
            {
                CustomMessageBox_Show(TextConversion.Translate("Tabela liste kategorija je prazna. Ne možete brisati podatak koji još nije upisan."),
                                          TextConversion.Translate("Nema podataka"),
                                          WarningIcon,
                                          6000);
            }
            else
                if (!CheckArchBookDataGridProperSelection())
            {
                CustomMessageBox_Show(TextConversion.Translate("Da biste izbrisali podatak morate izabrati odgovarajući red iz tabele lista kategorije. Kliknite na red, pa na ikonu brisanja na dnu panela."),
                                          TextConversion.Translate("Nema selekcije za brisanje iz lista kategorije"),
                                          WarningIcon,
                                          8000);
            }
            else
            {
                PopulateEntryPanelCategoryElements();

                ReadOnlyEntryPanelCategoryElements();

                ShowEntryPanel(TextConversion.Translate("Brisanje u listi kategorija"));
            }
        }


        /// <summary>
        /// Performs Categories database print. Works together with nullification, readandwrite and entry panel switching methods...
        /// </summary>
        /// <returns>void</returns>
        private void CategoryPrint()
        {
            // Fills SqLiteDb.archCategories; the count below is read from it.
            SqLiteDb.PrepareCategoriesForPrinting();

            if (SqLiteDb.archCategories.Count < 1)
            {
                CustomMessageBox_Show(TextConversion.Translate("Štampanje nije moguć, pošto lista kategorije nije pronađena u bazi."),
                                      TextConversion.Translate("Nema podataka"),
                                      CancelIcon,
                                      3000);
            }
            else
            {
                // The category report opens straight from the CRUD panel, with no year panel to
                // hide first. ParentLevel_Click closes it again.
                ReportPanel.IsEnabled = true;
                ReportPanel.Visibility = Visibility.Visible;
                ReportPanel.Focusable = true;
                MainReport.Enabled = true;

                MainReport.LocalReport.ReportEmbeddedResource = "ArchiveBook.ReportSchemes.ArchBookCategoriesReport.rdlc";

                PageSettings pg = MainReport.GetPageSettings();
                pg.Landscape = false;
                MainReport.SetPageSettings(pg);

                MainReport.LocalReport.DataSources.Clear();
                MainReport.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("ArchBookCatDataSet", SqLiteDb.archCategories));

                MainReport.RefreshReport();

                MainReport.Visible = true;
            }
        }

        #endregion




        /// <summary>
        /// Fills the registration type and period comboboxes with translated values...
        /// </summary>
        /// <returns>void</returns>
        private void RegComboBoxLoad()
        {
            // Keeps the type handler quiet while the items are cleared and refilled.
            Reload = true;

            RegistrationTypeComboBox.Items.Clear();
            // Starts at 1, so combobox item k is RegistrationTypes_Ser[k + 1].
            for(int i=1; i < Register.RegistrationTypes_Ser.Length; i++)
            {
                RegistrationTypeComboBox.Items.Add(TextConversion.Translate(Register.RegistrationTypes_Ser[i]));
            }

            RegistrationPeriodComboBox.Items.Clear();
            // Starts at 2, so combobox item k is RegistrationPeriod_Ser[k + 2].
            for(int i=2; i < Register.RegistrationPeriod_Ser.Length; i++)
            {
                RegistrationPeriodComboBox.Items.Add(TextConversion.Translate(Register.RegistrationPeriod_Ser[i]));
            }

            Reload = false;
        }

        /// <summary>
        /// Initiate registration panel elements to read only, and ask the Register to fill in with data.
        /// </summary>
        /// <returns>void</returns>
        private void ShowRegistration()
        {
            // RegistrationType indexes the full array here, without the combobox offset.
            RegisteredVersion.Text = TextConversion.Translate(Register.RegistrationTypes_Ser[Register.RegistrationType]) + " " + TextConversion.Translate("verzija") + " " + AppConfigSettings.AssemblyVersion;

            RegistrationGrid.IsEnabled = true;
            RegistrationGrid.Visibility = Visibility.Visible;
            ShowProgramSubSettings();

            RegistrationButton.IsEnabled = true;
            RegistrationButton.Visibility = Visibility.Visible;

            if (Register.IsRegistered)
            {
                DisplayRegistrationData();
            }
            else FillRegistrationData();   // This is the new registration...
        }

        /// <summary>
        /// Hide registration panel elements to read only...
        /// </summary>
        /// <returns>void</returns>
        private void HideRegistration()
        {
            RegistrationGrid.Visibility = Visibility.Hidden;
            RegistrationGrid.IsEnabled = false;

            RegistrationButton.IsEnabled = false;

            // Dropping the kept TIN means a later visit starts without it.
            Register.TIN_TemporaryCopy = "";

            HideProgramSubSettings();
        }

        /// <summary>
        /// Prepare and fill the registration panel with default values for entering new registration data...
        /// </summary>
        /// <returns>void</returns>
        private void ClearRegistrationData()
        {

            SetupRegistrationPanel();

            RegistrationDatePicker.SelectedDate = DateTime.Today;
            // Because of the offsets in RegComboBoxLoad, Items[1] is RegistrationTypes_Ser[2] and
            // Items[3] is RegistrationPeriod_Ser[5]. Setting Text selects the matching item and
            // can raise the type handler.
            RegistrationTypeComboBox.Text = RegistrationTypeComboBox.Items[1].ToString();       // [Defined in Register method! 0= Trial, 1= Personal, 2= Business	3= Student	4= Educational	5= Governmental	6= Non profit]
            RegistrationPeriodComboBox.Text = RegistrationPeriodComboBox.Items[3].ToString();    // [Defined in Register method! 0= 14 days, 1= 30 days,	2= 90 days,	3= 180 days, 4= years, 5= 10 years, 6= unlimited]

            OwnerData.Text = "";
            TIN.Text = "";
        }

        /// <summary>
        /// Fill values on the Registration panel boxes...
        /// </summary>
        /// <returns>void</returns>
        private void SetupRegistrationPanel()
        {
            OwnerData.Background = Brushes.White;
            OwnerData.Foreground = Brushes.Black;
            OwnerData.BorderThickness = new Thickness(1);
            OwnerData.Focusable = true;

            TIN.IsEnabled = true;
            TIN.Background = Brushes.White;
            TIN.Foreground = Brushes.Black;
            TIN.BorderThickness = new Thickness(1);
            TIN.Focusable = true;

            RegistrationTypeComboBox.IsEnabled = true;
            RegistrationTypeComboBox.Visibility = Visibility.Visible;
            RegistrationTypeComboBox.Focusable = true;
            RegistrationTypeData.Visibility = Visibility.Hidden;

            RegistrationDateInfo.Visibility = Visibility.Hidden;
            RegistrationDatePicker.IsEnabled = true;
            RegistrationDatePicker.Visibility = Visibility.Visible;
            // The start date cannot be picked in the past.
            RegistrationDatePicker.DisplayDateStart = DateTime.Today;
            RegistrationDatePicker.Focusable = true;

            txtBlockExpiration.Text = TextConversion.Translate("Period dospeća");
            RegistrationPeriodComboBox.IsEnabled = true;
            RegistrationPeriodComboBox.Visibility = Visibility.Visible;
            RegistrationPeriodComboBox.Focusable = true;
            ExpirationExactDate.Visibility = Visibility.Hidden;

            RegistrationUniqueKey.Background = Brushes.White;
            RegistrationUniqueKey.Foreground = Brushes.Black;
            RegistrationUniqueKey.BorderThickness = new Thickness(1);
            RegistrationUniqueKey.Focusable = true;

            RegistrationButton.Content = TextConversion.Translate("Registracija");

            RegistrationUniqueKey.Text = "";
        }

        /// <summary>
        /// Get parameters from Register if exists, otherwise fill in suitable default values for the registration panel...
        /// </summary>
        /// <returns>void</returns>
        private void FillRegistrationData(bool NewRegistration = true)
        {
            OperationIndex = (int)Operation.NoOp;          // Not to allow any operation when fields are not filled and not to be mixed up with operations

            if (NewRegistration)
            {
                ClearRegistrationData();
                OwnerData.Focus();
                return;
            }

            SetupRegistrationPanel();

            RegistrationTypeComboBox.Text = TextConversion.Translate(Register.RegistrationTypes_Ser[Register.RegistrationType]);


            if (Register.RegistrationPeriod != Register.UnlimitedPeriod)
                if (DateTime.Today > Register.RegistrationExpirationDate)
                    RegistrationDatePicker.SelectedDate = DateTime.Today;
                else
                {
                    RegistrationDatePicker.SelectedDate = Register.RegistrationExpirationDate.AddDays(1);
                    RegistrationDatePicker.SelectedDate = RegistrationDatePicker.DisplayDateStart;
                }

            RegistrationPeriodComboBox.Text = TextConversion.Translate(Register.RegistrationPeriod_Ser[Register.RegistrationPeriod]);


            RegistrationUniqueKey.Text = "";

            RegistrationUniqueKey.Focus();
        }

        /// <summary>
        /// Fills Registration boxes with Register data items
        /// </summary>
        /// <returns></returns>
        private void DisplayRegistrationData()
        {
            // RegistrationButton_Click reads -1 as display-only mode, where the button first opens
            // the renewal form.
            OperationIndex = -1;        // Only the renewal button

            OwnerData.Text = Register.NameAsRegistered;
            TIN.Text = Register.TaxIdAsRegistered;
            RegistrationTypeData.Text = TextConversion.Translate(Register.RegistrationTypes_Ser[Register.RegistrationType]);
            // Shows the modify date, followed by the first issue date in parentheses when that one
            // is earlier.
            RegistrationDateInfo.Text = Operations.GetSerbianFormattedDate(Register.RegistrationModifyDate) +
                ((Register.RegistrationIssueDate < Register.RegistrationModifyDate) ? (" (" + Operations.GetSerbianFormattedDate(Register.RegistrationIssueDate) + ")") : "");

            if (Register.RegistrationPeriod == Register.UnlimitedPeriod)
                ExpirationExactDate.Text = TextConversion.Translate("Neograničen", "Unlimited");
            else
            {
                ExpirationExactDate.Text = Operations.GetSerbianFormattedDate(Register.RegistrationExpirationDate);

                // Colour rule: red once past, yellow while fewer than 14 days remain, green
                // otherwise. A date 10 days ahead is yellow. A registration expiring today is not
                // yet past, so it is yellow too.
                if (Register.RegistrationExpirationDate < DateTime.Today)
                {
                    ExpirationExactDate.Text += " (" + TextConversion.Translate("istekla", "expired") + ")";
                    ExpirationExactDate.Foreground = Brushes.Red;
                }
                else
                    if (Register.RegistrationExpirationDate < DateTime.Today.AddDays(14))
                {
                    ExpirationExactDate.Text += " (" + TextConversion.Translate("pre isteka", "before expiration") + ")";
                    ExpirationExactDate.Foreground = Brushes.Yellow;
                }
                else
                    ExpirationExactDate.Foreground = Brushes.LightGreen;
            }

            RegistrationUniqueKey.Text = Register.GetReadableRegKey(Register.RegistrationData);


            OwnerData.Background = Brushes.Transparent;
            OwnerData.Foreground = Brushes.LightGreen;
            OwnerData.BorderThickness = new Thickness(0);

            TIN.IsEnabled = true;
            TIN.Background = Brushes.Transparent;
            TIN.Foreground = Brushes.LightGreen;
            TIN.BorderThickness = new Thickness(0);

            RegistrationTypeComboBox.IsEnabled = false;
            RegistrationTypeComboBox.Visibility = Visibility.Hidden;
            RegistrationTypeComboBox.Focusable = false;
            RegistrationTypeData.Visibility = Visibility.Visible;

            RegistrationDateInfo.Visibility = Visibility.Visible;
            RegistrationDatePicker.IsEnabled = false;
            RegistrationDatePicker.Visibility = Visibility.Hidden;
            RegistrationDatePicker.Focusable = false;

            txtBlockExpiration.Text = TextConversion.Translate("Datum dospeća");
            RegistrationPeriodComboBox.IsEnabled = false;
            RegistrationPeriodComboBox.Visibility = Visibility.Hidden;
            ExpirationExactDate.Visibility = Visibility.Visible;


            RegistrationUniqueKey.Background = Brushes.Transparent;
            RegistrationUniqueKey.Foreground = Brushes.LightGreen;
            RegistrationUniqueKey.BorderThickness = new Thickness(0);

            RegistrationButton.Content = TextConversion.Translate("Obnova");
        }

        /// <summary>
        /// Program info & properities result at the scree...
        /// </summary>
        /// <returns></returns>
        private void ShowProgramInfo()
        {
            // Overwrites the version set in the constructor with the registration type plus the
            // version.
            Version.Text = TextConversion.Translate(Register.RegistrationTypes_Ser[Register.RegistrationType]) + " " + AppConfigSettings.AssemblyVersion;

            ApplicationData.Visibility = Visibility.Visible;

            ShowProgramSubSettings();
        }

        /// <summary>
        /// Program info & properities hide from the screen...
        /// </summary>
        /// <returns></returns>
        private void HideProgramInfo()
        {
            ApplicationData.Visibility = Visibility.Hidden;

            HideProgramSubSettings();
        }


        /// <summary>
        /// Manufacturer info result at the screen...
        /// </summary>
        /// <returns></returns>
        private void ShowCompany()
        {
            Logo.Visibility = Visibility.Visible;

            ZalvoLix_Company_Title.Visibility = Visibility.Visible;

            CompanyContactData.Visibility = Visibility.Visible;

            WebSites.Visibility = Visibility.Visible;

            WebShopQrCode.Visibility = Visibility.Visible;

            ShowProgramSubSettings();
        }

        /// <summary>
        /// Manufacturer info hide from the screen...
        /// </summary>
        /// <returns></returns>
        private void HideCompany()
        {
            Logo.Visibility = Visibility.Hidden;

            ZalvoLix_Company_Title.Visibility = Visibility.Hidden;

            CompanyContactData.Visibility = Visibility.Hidden;

            WebSites.Visibility = Visibility.Hidden;

            WebShopQrCode.Visibility = Visibility.Hidden;

            HideProgramSubSettings();
        }

        #endregion

        #region Super_Methods

        // Methods which are shared amongst more levels and groups...

        /// <summary>
        /// Fills comboboxes with actual program values. Defines the labels in the VisualContext...
        /// </summary>
        /// <returns>void</returns>
        private void SetupLabels()
        {
            // Title
            MainProgramWindow.Title = TextConversion.Translate("Arhivska knjiga");
            MainTitle.Text = TextConversion.Translate("Arhivska knjiga");
            // Translates whatever subtitle is current, so callers set SubTitle before calling
            // this.
            SubTitle.Text = TextConversion.Translate(SubTitle.Text);    
            Company.Text = TextConversion.Translate("Primer Soft d.o.o.");

            // Demo Mode indicator...
            DemoIndicator.ToolTip = TextConversion.Translate("Demo verzija se aktivira ako softver nije registrovan ili registracija je istekla.") + " \r\n\r\n" +
                                    TextConversion.Translate("Demo verzija limitira unos podataka i štampanje.");


            // Tooltip text indicators...
            BookImage.ToolTip = TextConversion.Translate("Pisanje ili modifikacija u arhivskoj knjizi kao i štampanje iste");
            CategoryImage.ToolTip = TextConversion.Translate("Definisanje kategorija potrebnih za arhivsku knjigu");
            ExportImage.ToolTip = TextConversion.Translate("Eksport odnosno kreiranje datoteke u odgovarajućem formatu\r\n\r\nFunkcija nije dostupna dok Uprava ne definiše tačno zahtev."); // Future features
            ProgramImage.ToolTip = TextConversion.Translate("Razna podešavanja, registracija i informacije");
            ExitImage.ToolTip = TextConversion.Translate("Izlaz iz programa");



            // Buttons
            ViewLabel.Text = TextConversion.Translate("Pregled");
            NewEntryLabel.Text = TextConversion.Translate("Upis");
            ModifyLabel.Text = TextConversion.Translate("Modifikacija");
            EraseLabel.Text = TextConversion.Translate("Brisanje");
            SettingsLabel.Text = TextConversion.Translate("Podešavanja");
            RegistrationLabel.Text = TextConversion.Translate("Registracija");
            AboutLabel.Text = TextConversion.Translate("O programu");
            ManufacturerLabel.Text = TextConversion.Translate("O proizvođaču");
            MaximizeScreenLabel.Text = TextConversion.Translate("Veličina ekrana");
            LanguageLabel.Text = TextConversion.Translate("Jezik i slova");
            InputStyleLabel.Text = TextConversion.Translate("Tip unosa");
            ExportDbLabel.Text = TextConversion.Translate("Eksport baze");
            ImportDbLabel.Text = TextConversion.Translate("Import baze");



            // Registration panel
            BusinessClass = TextConversion.Translate(Register.RegistrationTypes_Ser[(int)RegistrationType.Business]);

            RegistrationTitle.Text = TextConversion.Translate("Registracija programa „Arhivska Knjiga“");

            OwnerLabel.Text = TextConversion.Translate("Firma ili vlasnik");
            TINLabel.Text = TextConversion.Translate("PIB");
            RegistrationTypeLabel.Text = TextConversion.Translate("Vrsta registracije");
            RegistrationDateLabel.Text = TextConversion.Translate("Datum početka");
            RegistrationKeyLabel.Text = TextConversion.Translate("Registracioni ključ");


            // Application data

            ArchiveBook_Title.Text = TextConversion.Translate("Arhivska knjiga");
            ArchiveBook_SubTitle.Text = TextConversion.Translate("Aplikacija za vođenje arhivske knjige");
            Description.Text = TextConversion.Translate(AppConfigSettings.AssemblyDescription);
            VersionLabel.Text = TextConversion.Translate("Verzija:");
            PublisherLabel.Text = TextConversion.Translate("Kompanija izdavač:");
            PublisherCompany.Text = TextConversion.Translate(AppConfigSettings.AssemblyCompany);
            CreatorLabel.Text = TextConversion.Translate("Program i dizajn:");
            Author.Text = "Petar Petrović";                     // Not needed to be translated!!!
            ContributionSource.Text = TextConversion.Translate("Izvor ilustracija:");
            Contribution.Text = "Creazilla " + TextConversion.Translate("i") + " Pexels";
            CreationYearLabel.Text = TextConversion.Translate("Godina:");
            

            // Company data

            ZalvoLix_Company_MainTitle.Text = TextConversion.Translate("PRIMER SOFT d.o.o.");
            ZalvoLix_Company_SubTitle.Text = TextConversion.Translate("Preduzeće za informatički inženjering");

            CompanyHQ.Text = TextConversion.Translate("Glavna ulica") + " 1,\r\n24000 " + TextConversion.Translate("Subotica") + ",\r\n+381 11 000 001\r\n+381 60 000 0001";
            CompanyStThome.Text = TextConversion.Translate("Sporedna ulica") + " 2,\r\n21480 " + TextConversion.Translate("Srbobran") + ",\r\n+381 11 000 002\r\n+381 60 000 0002";
            CompanyDev.Text = TextConversion.Translate("Razvojna ulica") + " 3,\r\n24000 " + TextConversion.Translate("Subotica") + "\r\n+381 11 000 003\r\n+381 60 000 0003";

            Logo.ToolTip = TextConversion.Translate("Logo naše kompanije");


            // Entry Panel

            if (AppConfigSettings.LanguageIndex > 0)
            {
                txtblockClassificationSign.Text = DocCategoryTableHeaderNameSrb[0];                            //CategoriesTableHeaderName
                txtblockClassificationName.Text = DocCategoryTableHeaderNameSrb[1];
                txtblockClassificationDescr.Text = DocCategoryTableHeaderNameSrb[2];
                txtblockClassificationTerm.Text = DocCategoryTableHeaderNameSrb[3];

                txtblockSerialNumber.Text = MainTableHeaderNameSrb[0];
                txtblockEntryDate.Text = MainTableHeaderNameSrb[1];
                txtblockDocClassificationSign.Text = MainTableHeaderNameSrb[4];
                txtblockDocDescription.Text = DocCategoryTableHeaderNameSrb[2];
                txtblockNote.Text = MainTableHeaderNameSrb[11];
            }
            else
            {
                txtblockClassificationSign.Text = DocCategoryTableHeaderNameSrbCyr[0];                            //CategoriesTableHeaderName
                txtblockClassificationName.Text = DocCategoryTableHeaderNameSrbCyr[1];
                txtblockClassificationDescr.Text = DocCategoryTableHeaderNameSrbCyr[2];
                txtblockClassificationTerm.Text = DocCategoryTableHeaderNameSrbCyr[3];

                txtblockSerialNumber.Text = MainTableHeaderNameSrbCyr[0];
                txtblockEntryDate.Text = MainTableHeaderNameSrbCyr[1];
                txtblockDocClassificationSign.Text = MainTableHeaderNameSrbCyr[4];
                txtblockDocDescription.Text = DocCategoryTableHeaderNameSrbCyr[2];
                txtblockNote.Text = MainTableHeaderNameSrbCyr[11];
            }
            
            HoldingPeriodYears.Content = TextConversion.Translate("Godina");
            HoldingPeriodPermanent.Content = TextConversion.Translate("Trajno");
            txtblockHoldingYears.Text = TextConversion.Translate("Broj godina:");

            DocCreationYearLabel.Text = TextConversion.Translate("Godina nastanka");     
            FromToYears.Text = TextConversion.Translate("OD - DO");

            docContentLabel.Text = TextConversion.Translate("Sadržaj");
            docContentNameLabel.Text = TextConversion.Translate("(naziv dokumentacije)");

            TermLabel.Text = TextConversion.Translate("Rok čuvanja");
            TermExpLabel.Text = TextConversion.Translate("iz liste kategorija");

            NoApprovalsLabel.Text = TextConversion.Translate("Broj saglasnosti");
            NoApprovalsExpLabel.Text = TextConversion.Translate("na listu kategorija");

            QuantityLabel.Text = TextConversion.Translate("Količina u ");   
            QuantityExpLabel.Text = TextConversion.Translate("jedinicama čuvanja");

            LocationLabel.Text = TextConversion.Translate("Lokacija –");            
            LocationExpLabel.Text = TextConversion.Translate("prostorija i polica");      

            DestrDataLabel.Text = TextConversion.Translate("Broj i datum");              
            DestrDataExpLabel.Text = TextConversion.Translate(" zapisnika o uništavanju");

            ReportYearFromLabel.Text = TextConversion.Translate("Godina OD");
            ReportYearToLabel.Text = TextConversion.Translate("Godina DO");
        }

        /// <summary>
        /// Depends on AppConfigSettings set Maximized state of the main window and changes label accordingly...
        /// </summary>
        /// <returns>void</returns>
        private void ToggleScreen() 
        {
            if (AppConfigSettings.MaximizedScreenAtStart)
            {
                MainProgramWindow.WindowState = WindowState.Maximized;
                MaximizeScreenImg.ToolTip = TextConversion.Translate("Trenutno stanje: maksimiziran");
            }
            else
            {
                MainProgramWindow.WindowState = WindowState.Normal;
                MaximizeScreenImg.ToolTip = TextConversion.Translate("Trenutno stanje: standardan");
            }
        }

        /// <summary>
        /// Shows or hides Demo Version indicator in Main Window
        /// </summary>
        internal void ToggleDemoIndicator()
        {
            if (DemoVersion)
                DemoIndicator.Visibility = Visibility.Visible;
            else
                DemoIndicator.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Sets single or multiple or input type icon depends on the config file...
        /// </summary>
        /// <returns>void</returns>
        private void SetInputTypeIcon()
        {
            if (AppConfigSettings.MultipleEntries)
            {
                // The icon shows the mode a click switches to, not the current one; the tooltip
                // states both.
                InputStyle.Source = SingleInputStyle_Icon;
                InputStyle.ToolTip = TextConversion.Translate("Promena na: pojedinačan") + Environment.NewLine + TextConversion.Translate("Trenutno stanje: uzastopan");
            }
            else
            {
                InputStyle.Source= MultipleInputStyle_Icon;
                InputStyle.ToolTip = TextConversion.Translate("Promena na: uzastopan") + Environment.NewLine + TextConversion.Translate("Trenutno stanje: pojedinačan");
            }
        }

        /// <summary>
        /// Sets Serbian Cyrillic or Latin Icon, depends on the config file
        /// </summary>
        /// <returns>void</returns>
        private void SetLanguageLettersIcon()
        {
            if (AppConfigSettings.LanguageIndex>0)
            {
                Language.Source = SerbianCyrillic_Icon;
            }
            else
            {
                Language.Source = SerbianLatin_Icon;
            }
        }

        /// <summary>
        /// Delay method...
        /// https://stackoverflow.com/questions/1697619/wpf-is-not-refreshing-in-a-for-loop
        /// </summary>
        /// <param name="miliseconds">int</param>
        /// <returns>void</returns>
        private void Wait(int miliseconds)
        {
            // Runs a nested dispatcher loop until a background thread clears Continue after the
            // given time. The caller's code pauses, but the window keeps rendering and handling
            // input meanwhile. Other handlers, including clicks, can therefore run before this
            // call returns.
            DispatcherFrame frame = new DispatcherFrame();
            new Thread(() =>
            {
                Thread.Sleep(miliseconds);
                frame.Continue = false;
            }).Start();
            Dispatcher.PushFrame(frame);
        }

        /// Wait for a while....
        public async Task<int> DelayProg(int ms)
        {
            // Unlike Wait, this hands the UI thread back at once, and the awaiting caller resumes
            // after the delay.
            await Task.Delay(ms);
            return 0;
        }


        /// <summary>
        /// Ensures the limitation criteria were met, it is the case, when adding a new element and considering the Demo Version ...
        /// </summary>
        /// <returns>bool</returns>
        private bool CheckDemoLimitation(bool Prohibition = true)
        {
            if (DemoVersion)                                 // We can upgrade registration, so the value may change 
            {
                // Only serial numbers above the limit are refused. With DemoInputLimit at 10,
                // number 10 still saves and 11 does not. The check reads the typed serial number,
                // not the count of stored rows.
                if (Operations.GetNumberFromString(SerialNumberTextBox.Text, 0) > DemoInputLimit)
                {
                    string icon;

                    // Called with false when the entry panel opens, so the user gets an early
                    // warning. The blocking call, with the default true, comes from validation
                    // when OK is pressed.
                    if (Prohibition)
                        icon = CancelIcon;
                    else
                        icon = WarningIcon;

                    CustomMessageBox_Show(string.Format("Demo verzija programa ograničava operaciju unosa preko {0} dokumenata.", DemoInputLimit),
                                          "Limitacija Demo verzije",
                                          icon,
                                          4500);
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Calls the Dialog to Enter company data which is necessary for reports...
        /// </summary>
        /// <returns>bool?</returns>
        private bool? CompanyDataEntryPanel()
        {
            // Show dialog

            // Create an instance of a dialog & set owner window to this.
            var dlg = new CompanyDataEntryPanel();
            // Owner keeps the dialog above this window, and it is sized to match it.
            dlg.Owner = this;
            dlg.Width = this.Width;
            dlg.Height = this.Height;

            // Load all data which we have.
            dlg.txtboxCompanyName.Text = AppConfigSettings.FullCompanyName;
            dlg.txtboxAddress.Text = AppConfigSettings.FullAddress;
            dlg.txtboxTin.Text = AppConfigSettings.ExactTIN;
            dlg.txtboxUiD.Text = AppConfigSettings.RegId;
            
            // ShowDialog returns null, true or false. Callers compare with false, so null does not
            // count as a refusal.
            return dlg.ShowDialog();
        }


        /// <summary>
        /// Ensure user doesn't enter data while category list is empty
        /// </summary>
        /// <returns></returns>
        bool CheckIfClassificationListIsEmpty()
        {
            // Returns false, after the warning, only for the book subject when no categories
            // exist. Categories themselves can always be entered.
            if (SubjectIndex == (int)Subject.Book && ClassificationSignComboBox.Items.Count < 1)
            {
                CustomMessageBox_Show(TextConversion.Translate("Nema definisanih kategorija arhivskog materijala. Bez unapred definisanih kategorija nemoguće je upisati podatak o arhivskom materijalu. Prvo unesite najmanje jednu kategoriju."),
                                      TextConversion.Translate("Lista kategorija je prazna"),
                                      WarningIcon,
                                      5000);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Doubles single quotes so the value can be placed safely in a quoted SQLite literal...
        /// </summary>
        /// <returns>string</returns>
        private static string SqlText(string value)
        {
            // Doubling quotes keeps a value inside its SQLite literal: it's becomes it''s. Null
            // turns into an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Lets only a whole number into an SQLite command, anything else becomes NULL...
        /// </summary>
        /// <returns>string</returns>
        private static string SqlNumber(string value)
        {
            // Only an optional minus sign followed by digits passes. "2021" and "-1" pass; "",
            // "12a" and "1.5" become NULL.
            return Regex.IsMatch(value ?? "", "^-?[0-9]+$") ? value : "NULL";
        }


        /// <summary>
        /// Shows the custom message box with the chosen image, and hides it after the timeout if one is given...
        /// </summary>
        /// <returns>void</returns>
        private async void CustomMessageBox_Show(string MsgContent, string MsgTitle, string ImageType = "Ok", int TimeoutInMs = 0)
        {
            MessageTitle.Text = MsgTitle;

            MessageContent.Text = MsgContent;

            switch (ImageType)
            {
                case "Ok":
                    MessageConfirmationButton.Source = OkImage;
                    break;

                case "Cancel":
                    MessageConfirmationButton.Source = CancelImage;
                    break;

                case "Warning":
                    MessageConfirmationButton.Source = WarningImage;
                    break;

                default:    // must not be applied :)
                    MessageConfirmationButton.Source = null;
                    break;
            }

            CustomMessageBox.Visibility = Visibility.Visible;

            // With no timeout the box stays until clicked. Otherwise it hides after the delay
            // without blocking the UI thread.
            if (TimeoutInMs>0)
            {
                await DelayProg(TimeoutInMs);
                CustomMessageBox.Visibility = Visibility.Hidden;
            }

            
        }
 
        private bool CustomDialog(string DialogContent, string DialogTitle)
        {
            // Any open message box is hidden so it does not sit behind the modal dialog.
            CustomMessageBox.Visibility = Visibility.Hidden;

            // Create an instance of dialog
            var dlg = new CustomDialog();
            dlg.Owner = this;       // Set owner window to this            
            dlg.Width = this.Width;         // Set default width to be exactly the parent window's width.
            dlg.Height = this.Height;       // Set default height to be exactly the parent window's height.

            dlg.DialogTitle.Text = TextConversion.Translate(DialogTitle);   // Window modal title.
            dlg.DialogContent.Text = TextConversion.Translate(DialogContent);   // Window modal content.

            // ToString of the nullable result gives "True", "False" or an empty string for null.
            // The fallback false makes a dialog closed without a result count as no.
            return Operations.GetBooleanFromString(dlg.ShowDialog().ToString(), false);
        }


        #endregion
    }
}
