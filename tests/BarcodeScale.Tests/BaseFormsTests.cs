/*
 * Drives two registration screens through their own controls: a RegistControl hosted in a bare
 * window and typed into by synthetic presses on its on-screen keypad, and an InitDataForm whose
 * password check and close button are clicked. Each test gets a new database in its own temporary
 * folder, with the authorization reloaded before any window opens. Dispose closes whatever windows
 * remain and then leaves the folder. Controls are reached by their designer field names through
 * Field, so renaming such a field breaks these tests.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BarcodeScale.Component;
using EPOS.Common;
using EPOS.Component;
using Xunit;
using static BarcodeScale.Tests.TestEnvironment;

namespace BarcodeScale.Tests
{
    // 001's windows on the EPOS base forms and controls, shown under Xvfb.
    public class BaseFormsTests : IDisposable
    {
        private readonly string dir = TempDir("forms");

        public BaseFormsTests()
        {
            NewDatabase(dir);
            Global.Instance.InitAuthc();
        }

        public void Dispose()
        {
            CloseOpenForms();
            LeaveDataDir(dir);
        }

        // Taps the key in column col, row row of the 4x4 pad laid out on the control's size.
        private static void Tap(LoginKeyboardControl pad, int col, int row)
        {
            // The integer math multiplies before it divides. With a 350x330 client area, column 1
            // row 2 gives x = 6 + 344/4 + 20 = 112 and y = 6 + 2*324/4 + 20 = 188, a point 20
            // pixels inside the key's top-left corner. A down and an up are both raised, so the
            // control sees a whole press.
            var p = new Point(6 + col * (pad.ClientSize.Width - 6) / 4 + 20, 6 + row * (pad.ClientSize.Height - 6) / 4 + 20);
            Raise(pad, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
            Raise(pad, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
        }

        private static Form Host(Control control)
        {
            // The window's client area takes the control's size so the control shows whole.
            // DoEvents lets the show and load messages run before the test reads layout or focus.
            var form = new Form { ClientSize = control.Size };
            form.Controls.Add(control);
            form.Show();
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void KeypadTypesIntoTheFocusedBoxAndEnterAsksForTheCode()
        {
            var regist = new RegistControl();
            using (Host(regist))
            {
                var pad = Field<LoginKeyboardControl>(regist, "loginKeyboardControl1");
                var tenant = Field<NumericTextBox>(regist, "txtTenant");
                var code = Field<NumericTextBox>(regist, "txtAuthCode");
                // These pin the designer layout that the Tap coordinates rely on; a moved or
                // resized pad would send taps to other keys.
                Assert.Equal(new Rectangle(335, 58, 350, 330), pad.Bounds);
                Assert.Equal(new Point(99, 140), tenant.Location);

                // 1, 2, 退格, 3 into the merchant number, which has the focus after loading.
                Tap(pad, 0, 0);
                Tap(pad, 1, 0);
                Tap(pad, 3, 0);
                Tap(pad, 2, 0);
                Assert.Equal("13", tenant.Text);

                // 确定 in an empty code box: the code is asked for and nothing is sent.
                regist.ActiveControl = code;
                // Setting ActiveControl makes the code box the keypad's target. Row 2 column 1
                // types 8, and row 1 column 3 then empties the box again.
                Tap(pad, 1, 2);
                Assert.Equal("8", code.Text);
                Tap(pad, 3, 1);
                Assert.Equal("", code.Text);
                // Row 3 column 3 is 确定. With no code it only shows the prompt and leaves the
                // merchant number as typed.
                Tap(pad, 3, 3);
                Assert.True(ToastShown("请输入产品激活码..."));
                Assert.Equal("13", tenant.Text);
            }
        }

        [Fact]
        public void ClearDataRefusesAWrongPasswordAndClosesOnTheCloseButton()
        {
            var form = new InitDataForm();
            form.Show();
            Application.DoEvents();
            // This password is refused: a toast appears and the window stays open.
            Field<NumericTextBox>(form, "txtPwd").Text = "20200531";
            Click(Field<TouchButtonX>(form, "btnRegist"));
            Assert.True(ToastShown("密码错误"));
            Assert.True(form.Visible);

            var close = Field<TouchButtonX>(form, "touchButtonX1");
            string key = null;
            // The TouchClick handler captures the event's Value, which shows the close button
            // reports accept; after the click the window is disposed.
            close.TouchClick += (s, e) => key = e.Value;
            Click(close);
            Assert.Equal("accept", key);
            Assert.True(form.IsDisposed);
        }
    }
}
