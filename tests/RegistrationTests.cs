using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using VirtualHaunt;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VirtualHaunt.Tests
{
    /// <summary>
    /// The registration screen as Program shows it, each test on a registry subkey of its own.
    /// </summary>
    public class RegistrationTests : IDisposable
    {
        readonly string _subKey = @"VirtualHauntTests\" + Guid.NewGuid().ToString("N");
        readonly List<string> _messages = new List<string>();
        bool _forced;

        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\" + _subKey, false);
        }

        frmReg NewScreen()
        {
            return new frmReg { RegSubKeyName = _subKey };
        }

        string Stored(string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\" + _subKey))
                return (string)key?.GetValue(name);
        }

        void StoreStartDate(DateTime date)
        {
            frmReg cipher = NewScreen();
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\" + _subKey))
            {
                key.SetValue("UserSettings", cipher.Encrypt(date.Day.ToString()));
                key.SetValue("OperatingSystem", cipher.Encrypt(date.Month.ToString()));
                key.SetValue("GUID", cipher.Encrypt(date.Year.ToString()));
            }
        }

        /// <summary>
        /// Shows the screen as Program does. Every 100 ms an open MessageBox is closed (its text kept in
        /// _messages), else the next step runs from the screen's message loop, else every form still
        /// open is closed and _forced set. A step's exception is thrown once the form is closed.
        /// </summary>
        DialogResult ShowDialog(frmReg form, params Action[] steps)
        {
            Queue<Action> queue = new Queue<Action>(steps);
            Exception failure = null;
            _messages.Clear();
            _forced = false;
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                    if (box != null)
                    {
                        _messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.Close();
                    }
                    else if (queue.Count > 0)
                    {
                        Action step = queue.Dequeue();
                        form.BeginInvoke((Action)(() => { try { step(); } catch (Exception ex) { failure = ex; } }));
                    }
                    else
                    {
                        _forced = true;
                        foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                            open.Close();
                    }
                };
                timer.Start();
                DialogResult result = Program.ShowRegistration(form);
                if (failure != null)
                    throw failure;
                return result;
            }
        }

        [Fact]
        public void FirstStartCreatesTheEncryptedTrialDates()
        {
            frmReg screen = NewScreen();
            ShowDialog(screen);

            Assert.Equal("You have 10 days remaining in your free trial period.", screen.TrialText.Text);
            DateTime now = DateTime.Now;
            Assert.Equal(screen.Encrypt(now.Day.ToString()), Stored("UserSettings"));
            Assert.Equal(screen.Encrypt(now.Month.ToString()), Stored("OperatingSystem"));
            Assert.Equal(screen.Encrypt(now.Year.ToString()), Stored("GUID"));
        }

        [Fact]
        public void DaysUsedShortenTheTrialAndSizeTheBars()
        {
            StoreStartDate(DateTime.Now.AddDays(-3));
            frmReg screen = NewScreen();
            ShowDialog(screen);

            Assert.Equal("You have 7 days remaining in your free trial period.", screen.TrialText.Text);
            Assert.Equal(186, screen.UsedTrialBar.Width);
            Assert.Equal(446, screen.UsedTrialBar.Left);
            Assert.Equal(438, screen.TrialPeriodDisplay.Width);
        }

        [Fact]
        public void AnExpiredTrialLocksContinueUnregisteredAndStaysLocked()
        {
            StoreStartDate(DateTime.Now.AddDays(-11));
            frmReg screen = NewScreen();
            ShowDialog(screen);

            Assert.Equal("Your trial has expired!", screen.TrialText.Text);
            Assert.False(screen.unregbutton.Enabled);
            Assert.Equal("1", Stored("Enable"));

            frmReg next = NewScreen();
            ShowDialog(next);
            Assert.False(next.unregbutton.Enabled);
            Assert.Empty(_messages);
        }

        [Fact]
        public void AClockTurnedBackLocksContinueUnregistered()
        {
            StoreStartDate(DateTime.Now.AddDays(3));
            frmReg screen = NewScreen();
            ShowDialog(screen);

            Assert.False(screen.unregbutton.Enabled);
            Assert.Equal("1", Stored("Enable"));
        }

        [Fact]
        public void ContinueUnregisteredInsideTheTrialRunsTheProgram()
        {
            frmReg screen = NewScreen();
            Assert.Equal(DialogResult.Yes, ShowDialog(screen, () => screen.unregbutton.PerformClick()));
            Assert.False(_forced);
        }

        [Fact]
        public void TheVendorSwitchesChangeTheStart()
        {
            Assert.Equal(DialogResult.Yes, ShowDialog(new frmReg { RegSubKeyName = _subKey, SilentStart = true }));
            Assert.False(_forced);

            frmReg supported = new frmReg { RegSubKeyName = _subKey, SupportMe = true };
            bool aboutShown = false;
            ShowDialog(supported, () => aboutShown = supported.About.Visible);
            Assert.True(aboutShown);

            Registry.CurrentUser.DeleteSubKeyTree(@"Software\" + _subKey);
            Assert.NotEqual(DialogResult.Yes, ShowDialog(new frmReg { RegSubKeyName = _subKey, CreateKeys = false }));
            Assert.Equal(new[] { "The registration information has been tampered with, and the program has been shut down." }, _messages);
            Assert.False(_forced);
        }

        [Fact]
        public void UnlockProgramRefusesAWrongKeyAndAnEmptyOne()
        {
            frmReg screen = NewScreen();
            dlgReg dialog = null;
            ShowDialog(screen,
                () => screen.unlockbutton.PerformClick(),
                () =>
                {
                    dialog = Application.OpenForms.OfType<dlgReg>().Single();
                    dialog.NameBox.Text = "Tester";
                    dialog.KeyBox.Text = "ABCD-EFG-HIJ-KLMNOP";
                    dialog.okbutton.PerformClick();
                },
                () =>
                {
                    dialog.KeyBox.Text = "";
                    dialog.okbutton.PerformClick();
                },
                () => Assert.True(dialog.Visible));

            Assert.Equal(2, _messages.Count(m => m.StartsWith("The unlock key does not match")));
            Assert.Null(Stored("USERID"));
            Assert.Null(Stored("LOCALPATH"));
            Assert.Null(Stored("CompID"));
        }

        [Fact]
        public void ObtainUnlockKeyOpensTheShopInTheBrowser()
        {
            string folder = Path.Combine(Path.GetTempPath(), _subKey.Replace('\\', '-'));
            Directory.CreateDirectory(folder);
            string browser = Path.Combine(folder, "browser.sh"), opened = Path.Combine(folder, "opened");
            File.WriteAllText(browser, "#!/bin/sh\necho \"$1\" > \"" + opened + "\"\n");
            Process.Start("chmod", "+x " + browser).WaitForExit();
            Environment.SetEnvironmentVariable("BROWSER", browser);

            frmReg screen = NewScreen();
            ShowDialog(screen, () => screen.buybutton.PerformClick());
            for (int wait = 0; wait < 100 && !File.Exists(opened); wait++)
                Thread.Sleep(100);
            Assert.Equal(screen.BuyNowURL, File.ReadAllText(opened).Trim());
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ExitEndsTheRegistrationScreen()
        {
            frmReg screen = NewScreen();
            Assert.NotEqual(DialogResult.Yes, ShowDialog(screen, () => screen.exitbutton.PerformClick()));
            Assert.False(_forced);
        }

        [Fact]
        public void TheCipherRoundTripsIsStableAndRejectsOtherText()
        {
            frmReg screen = NewScreen();
            string hex = screen.Encrypt("2026");
            Assert.Equal("2026", screen.Decrypt(hex));
            Assert.Equal(hex, screen.Encrypt("2026"));
            Assert.Equal("", screen.Decrypt("not a ciphertext"));
        }
    }
}
