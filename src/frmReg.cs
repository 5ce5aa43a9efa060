using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using HardwareMotherboardID;//to get motherboard or BIOS serial number
namespace VirtualHaunt {
   public partial class frmReg : Form {
      Data key = new Data("ENCRYPTION_KEY_PLACEHOLDER");
      // NOTE: NEVER EDIT BELOW THIS LINE!    
      public int TrialPeriod = 10; //10 is default
      public string BuyNowURL = "http://www.shop.example/Products/VirtualHaunt/";
      /// <summary>
      /// Every registry read and write uses this path, so changing it loses stored dates and keys.
      /// </summary>
      public string RegSubKeyName = @"Microsoft\Windows\CurrentVersion\Software\tnuahlautriv";
      public string RegSubKeyCMP = @"Microsoft\Windows\CurrentVersion\Software\tnuahlautriv";
      // NOTE: NEVER EDIT ABOVE THIS LINE!!!
      public bool SilentStart = false; //false starts program normally / true simply loads program modules
      public bool SupportMe = false; //false don't add anything to the form, true shows donate button to show support for your product
      public bool CreateKeys = true; //false don't create the unregistered time start date and months left in trial
      public bool EncryptKeys = true; //false don't encrypt the trial date keys
      public int ProgressBarStartingX = 8; // X position for the start of the progress bar
      public int ProgressBarStartingY = 120; // Y position for the start of the progress bar
      public int ProgressBarWidth = 624; // width that the progress bar starts at.
      public int ProgressBarHeight = 32; // height that the progress bar is
      public Hash hash = new Hash(Hash.Provider.SHA512);
      public bool InTrial = true; // set by program
      public bool FullVersion = false; // set by program    
      public int UsedTrialDays = 0;
      public string RN = "";
      public string RC = "";
      public struct CurrentDate // used by this form program only
      {
         public string Day;
         public string Month;
         public string Year;
      }
      public frmReg()
      {
         InitializeComponent();
         Application.EnableVisualStyles();
      }

      // load normal program
      public void LoadProgramUnreg(int DaysUsed)
      {
         // Setting DialogResult closes a form shown with ShowDialog and reports Yes to the caller.
         DialogResult = System.Windows.Forms.DialogResult.Yes;
      }

      // load normal program
      public void LoadProgramReg(string UserName, string SerialNumber)
      {

         // A 16-character serial becomes "ABCD-EFG-HIJ-KLMNOP" from "ABCDEFGHIJKLMNOP". Fewer than
         // 10 characters makes Insert throw.
         SerialNumber = SerialNumber.Insert(4, "-");
         SerialNumber = SerialNumber.Insert(8, "-");
         SerialNumber = SerialNumber.Insert(12, "-");
         DialogResult = System.Windows.Forms.DialogResult.Yes;
      }

      // fills the progress bar
      public void FillBar(int DaysUsed, int TotalDays)
      {
         if (TotalDays < 0)
         {
            MessageBox.Show("An error has occurred! The author has alloted you a trial period less than zero days, which is impossible. Please contact the author and tell him/her of this error.");
            Application.Exit();

         }
         // At or past the trial length the used bar spans the full width and the remaining bar is
         // hidden.
         if (DaysUsed > TotalDays)
         {
            TrialText.Text = "Your trial has expired!";
            UsedTrialBar.Size = new Size(ProgressBarWidth, ProgressBarHeight);
            UsedTrialBar.Location = new Point(ProgressBarStartingX, ProgressBarStartingY);
            TrialPeriodDisplay.Visible = false;
         }
         else if (DaysUsed == TotalDays)
         {
            TrialText.Text = "Your trial has expired!";
            UsedTrialBar.Size = new Size(ProgressBarWidth, ProgressBarHeight);
            UsedTrialBar.Location = new Point(ProgressBarStartingX, ProgressBarStartingY);
            TrialPeriodDisplay.Visible = false;
         }
         else
         {
            double DaysUsedXTotal = DaysUsed / TotalDays;
            // Integer math. With width 624, 10 total days and 3 used: 624 / 10 = 62, used bar 186,
            // remaining bar 438, used bar X = 8 + 438 = 446.
            TrialPeriodDisplay.Size = new Size(ProgressBarWidth - (ProgressBarWidth / TotalDays * DaysUsed), ProgressBarHeight);
            TrialText.Text = ("You have " + (TotalDays - DaysUsed) + " days remaining in your free trial period.");
            UsedTrialBar.Size = new Size(ProgressBarWidth / TotalDays * DaysUsed, ProgressBarHeight);
            UsedTrialBar.Location = new Point(ProgressBarStartingX + (ProgressBarWidth - (ProgressBarWidth / TotalDays * DaysUsed)), ProgressBarStartingY);
         }
      }

      // creates the trial registry keys
      public void CreateRegKeys()
      {
         try
         {

            CurrentDate DateNow;
            DateNow.Day = DateTime.Now.Day.ToString();
            DateNow.Month = DateTime.Now.Month.ToString();
            DateNow.Year = DateTime.Now.Year.ToString();
            if (EncryptKeys)
            {
               DateNow.Day = Encrypt(DateNow.Day);
               DateNow.Month = Encrypt(DateNow.Month);
               DateNow.Year = Encrypt(DateNow.Year);
            }
            Microsoft.Win32.RegistryKey MyTestRegKey = null;
            MyTestRegKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true);
            MyTestRegKey = MyTestRegKey.CreateSubKey(RegSubKeyName);
            // Day, month and year go to UserSettings, OperatingSystem and GUID. Form1_Load reads
            // them under the same names, as value names are case-sensitive on some registries.
            MyTestRegKey.SetValue("UserSettings", DateNow.Day);
            MyTestRegKey.SetValue("OperatingSystem", DateNow.Month);
            MyTestRegKey.SetValue("GUID", DateNow.Year);
            MyTestRegKey.Close();
         }
         catch (Exception ex)
         {
            MessageBox.Show(ex.Message);
         }
      }

      // calculates the difference between the registry date and now
      public int DiffDate(string OrigDay, string OrigMonth, string OrigYear)
      {
         try
         {
            // Month, day and year are joined month-first and parsed with the current culture.
            DateTime OriginalDate = DateTime.Parse(OrigMonth + "/" + OrigDay + "/" + OrigYear);
            return (DateDiff(OriginalDate, DateTime.Now));
         }
         catch
         {
            //if no date or an exception occurs, no days are counted as used.
            return (0);
         }
      }

      // encrypt string function
      public string Encrypt(string text)
      {
         Symmetric sym = new Symmetric(Symmetric.Provider.Rijndael, true);
         Data dataToEncrypt = new Data(text);
         Data encryptedData = null;
         encryptedData = sym.Encrypt(dataToEncrypt,key);
         //now you can view the result bytes in form of Hex..!
         return encryptedData.ToHex();
      }

      // decrypt string function
      public string Decrypt(string hexstream)
      {
         String clearstream = null;
         clearstream = "";
         try
         {
            Symmetric sym = new Symmetric(Symmetric.Provider.Rijndael, true);
            Data encryptedData2 = new Data();
            encryptedData2.Hex = hexstream;
            Data decryptedData = null;
            decryptedData = sym.Decrypt(encryptedData2,key);
            return decryptedData.ToString();
         }
         catch
         {
            // Any decrypt failure yields an empty string, which later reads as no date.
            return clearstream;
         }
      }

      // decrypt string function
      public string DecryptU(string hexstream)
      {
         String clearstream = null;
         clearstream = "";
         try
         {
            // A dlgReg is created only to reach skey, the unlock-key cipher key, which is separate
            // from the trial-date key.
            dlgReg RSA_U = new dlgReg();
            Symmetric sym = new Symmetric(Symmetric.Provider.Rijndael, true);
            Data encryptedData2 = new Data();
            encryptedData2.Hex = hexstream;
            Data decryptedData = null;
            decryptedData = sym.Decrypt(encryptedData2, RSA_U.skey);
            return decryptedData.ToString();
         }
         catch
         {
            return clearstream;
         }
      }

      // encrypt string function
      public string EncryptU(string text)
      {
         dlgReg RSA_U = new dlgReg();
         Symmetric sym = new Symmetric(Symmetric.Provider.Rijndael, true);
         Data dataToEncrypt = new Data(text);
         Data encryptedData = null;
         encryptedData = sym.Encrypt(dataToEncrypt, RSA_U.skey);
         return encryptedData.ToHex();
      }

      // grab date and calcuate the difference between the time since the program registered
      private void Form1_Load(object sender, EventArgs e)
      {
         bool bva = true;
         // open registry
         Microsoft.Win32.RegistryKey MyTestRegKey = null;
         MyTestRegKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true);
         MyTestRegKey = MyTestRegKey.CreateSubKey(RegSubKeyName);
         // CreateSubKey above guarantees the subkey exists, so this read-only open finds it.
         MyTestRegKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\" + RegSubKeyName);
         // These values are read before CreateRegKeys runs, so on a first run they stay empty for
         // the rest of this load and DiffDate counts 0 days.
         String DaySeen = MyTestRegKey.GetValue("UserSettings", "").ToString();
         String MonthSeen = MyTestRegKey.GetValue("OperatingSystem", "").ToString();
         String YearSeen = MyTestRegKey.GetValue("GUID", "").ToString();
         //get regsetting
         String RS = MyTestRegKey.GetValue("USERID", "").ToString();
         String RS2 = MyTestRegKey.GetValue("LOCALPATH", "").ToString();
         String RS3 = MyTestRegKey.GetValue("CompID", "").ToString();
         // Enable is read before this load writes it, so a lockout set further down shows up here
         // only on the next start.
         String RS4 = MyTestRegKey.GetValue("Enable", "").ToString();
         // Close
         MyTestRegKey.Close();
         bool RCUEC = CreateKeys;
         // see if they DO NOT want keys utilized in their trial program
         if (!RCUEC)
         {
            //read if the key is null
            if (String.IsNullOrEmpty(DaySeen))
            {
               MessageBox.Show("The registration information has been tampered with, and the program has been shut down.", "Tamper Error!");
               Application.Exit();
               return;
            }
         }
         else
         {
            if (RCUEC == bva)
            //see if they DO want keys utilized in their trial program
               if (String.IsNullOrEmpty(DaySeen))
               {
                  //run create keys
                  CreateRegKeys();
               }
         }

         if (EncryptKeys)
         {
            DaySeen = Decrypt(DaySeen);
            MonthSeen = Decrypt(MonthSeen);
            YearSeen = Decrypt(YearSeen);
         }

         try
         {
            // Parsing a fixed month-first date string only throws when the current culture reads
            // day first. In that case day and month are swapped so the month/day/year parses below
            // still get a valid month.
            DateTime.Compare(DateTime.Now, DateTime.Parse("10/31/2009"));

         }
         catch (Exception)
         {
            String TS22 = DaySeen;
            DaySeen = MonthSeen;
            MonthSeen = TS22;
         }
         // DiffDate returns 0 for empty or undecryptable dates, so missing values count as no days
         // used.
         UsedTrialDays = DiffDate(DaySeen, MonthSeen, YearSeen);
         FillBar(DiffDate(DaySeen, MonthSeen, YearSeen), TrialPeriod);
         //check days used
         if (DiffDate(DaySeen, MonthSeen, YearSeen) > TrialPeriod)
         {
            unregbutton.Enabled = false;
            InTrial = false;
            MyTestRegKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true);
            MyTestRegKey = MyTestRegKey.CreateSubKey(RegSubKeyName);
            // Enable set to "1" persists the lockout across runs.
            MyTestRegKey.SetValue("Enable", "1");
            MyTestRegKey.Close();
         }

         //check last used date
         if (String.IsNullOrEmpty(MonthSeen))
         {
         }
         else
         {
            DateTime LastUsedDate = DateTime.Parse(MonthSeen + "/" + DaySeen + "/" + YearSeen);
            // A stored date later than now means the clock was turned back.
            if (DateTime.Compare(DateTime.Now, LastUsedDate) < 0)
            {
               unregbutton.Enabled = false;
               InTrial = false;
               MyTestRegKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true);
               MyTestRegKey = MyTestRegKey.CreateSubKey(RegSubKeyName);
               MyTestRegKey.SetValue("Enable", "1");
               MyTestRegKey.Close();
            }
         }
         //check registration code
         if (RS4 == "1")
         {
            unregbutton.Enabled = false;
            InTrial = false;
            // The warning shows only when FillBar left the remaining-days bar visible, i.e. fewer
            // days used than the trial period.
            if (TrialPeriodDisplay.Visible)
            {
               MessageBox.Show("The system clock has been manually changed, and the application has been locked out to prevent unauthorized access!", "Tamper Warning!");
            }
         }
         if (!SupportMe)
         {
            About.Visible = false;
         }
         else
         {
            About.Visible = true;
         }

         if (String.IsNullOrEmpty(RS))
         {
         }
         else
         {
            RN = DecryptU(RS);
            RC = DecryptU(RS2);
            String RSC = RS;
            // Keeps the first 16 characters of the stored USERID, e.g. a 40-character value loses
            // its last 24. These must equal the decrypted LOCALPATH value.
            RSC = RSC.Remove(16, RSC.Length - 16);
            if (RSC == DecryptU(RS2))
            {
               //compID
               if (EncryptU(HardwareMotherboardID.nsMotherBoardID.MotherBoardID.GetMotherBoardID().Trim()) == RS3)
               {
                  InTrial = false;
                  FullVersion = true;
                  MyTestRegKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true);
                  MyTestRegKey = MyTestRegKey.CreateSubKey(RegSubKeyName);
                  // Clearing Enable lifts any earlier clock lockout once the copy is registered.
                  MyTestRegKey.SetValue("Enable", "");
                  MyTestRegKey.Close();
               }
            }
         }


      }

      // this is used to skip the registration screen when it is not needed
      private void Timer1_Tick(object sender, EventArgs e)
      {
         // A 1 ms timer fires right after load. It is disabled first so this runs once. A
         // registered copy skips the screen; a trial copy skips it only with SilentStart.
         Timer1.Enabled = false;
         if (FullVersion)
         {
            this.Hide();
            LoadProgramReg(RN, RC);
         }
         else if (InTrial)
         {
            if (SilentStart) {this.Hide();LoadProgramUnreg(UsedTrialDays);}
         }

      }

      private void exitbutton_Click(object sender, EventArgs e)
      {
         Application.Exit();
      }

      private void buybutton_Click(object sender, EventArgs e)
      {
         // Mono on Unix can't open a URL through Process.Start; xdg-open hands it to the browser.
         if (Environment.OSVersion.Platform == PlatformID.Unix)
            System.Diagnostics.Process.Start("xdg-open", BuyNowURL);
         else
            System.Diagnostics.Process.Start(BuyNowURL);
      }

      private void unlockbutton_Click(object sender, EventArgs e)
      {
         dlgReg Form2 = new dlgReg();
         this.Hide();
         Form2.ShowDialog(this);
      }

      private void unregbutton_Click(object sender, EventArgs e)
      {
         this.Hide();
         // Strictly less: on the last day, used equals the period and the program exits.
         if (UsedTrialDays < TrialPeriod)
         {
            LoadProgramUnreg(UsedTrialDays);
         }
         else
         {
            // Ends the process at once without closing other forms.
            Environment.Exit(0);
         }
      }

      public static int DateDiff(DateTime startDate, DateTime endDate)
      {
         // Whole days only, truncated. The result is negative when the start date is later than
         // the end date.
         return endDate.Subtract(startDate).Days;
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }
   }
}
