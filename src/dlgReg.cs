using System;
using System.Windows.Forms;
namespace VirtualHaunt {
   public partial class dlgReg : Form {
      // The unlock-key cipher key, separate from frmReg's trial-date key.
      public Data skey = new Data("UNLOCK_KEY_PLACEHOLDER");
      public dlgReg()
      {
         InitializeComponent();
      }

      // A valid key is the first 16 characters of EncryptU(name), typed with or without the dashes
      // LoadProgramReg puts in. The registration goes under the subkey of the frmReg that opened
      // this dialog, where Form1_Load checks it at the next start.
      private void okbutton_Click(object sender, EventArgs e)
      {
         frmReg Reg = (frmReg)Owner;
         String UserID = Reg.EncryptU(NameBox.Text);
         String UnlockKey = KeyBox.Text.Replace("-", "");
         if (UnlockKey != UserID.Substring(0, 16))
         {
            MessageBox.Show("The unlock key does not match this name. Please check both and try again.", "Invalid Unlock Key");
            return;
         }
         Microsoft.Win32.RegistryKey MyTestRegKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true);
         MyTestRegKey = MyTestRegKey.CreateSubKey(Reg.RegSubKeyName);
         MyTestRegKey.SetValue("USERID", UserID);
         MyTestRegKey.SetValue("LOCALPATH", Reg.EncryptU(UnlockKey));
         MyTestRegKey.SetValue("CompID", Reg.EncryptU(HardwareMotherboardID.nsMotherBoardID.MotherBoardID.GetMotherBoardID().Trim()));
         MyTestRegKey.Close();
         MessageBox.Show("Thank you for registering! Please start the program again to use the full version.", "Registered");
         Close();
      }
   }
}
