/*
 * Runs the view model's copy, send and connect commands along paths that stop before any device
 * answers, plus the reader for the answer's length.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Vp790Calc.Tests
{
    // Copying, connecting and sending, as far as they run without the device.
    public class CopyAndSendTests
    {
        private readonly MainViewModel _vm = new MainViewModel();

        private void Choose(string name)
        {
            _vm.SelectMainFunction = _vm.Mainfunctions.Single(f => f.Name == name);
        }

        /// <summary>
        /// ProfileReset without the SA header is 28 bytes, written as 0xNN joined by commas
        /// (4*28+27 = 139), as $NN with no separator (84), or as NN joined by spaces (83).
        /// </summary>
        [Theory]
        [InlineData("0x", "0x54,0x50,0x01,0x00", 5 * 28 - 1)]
        [InlineData("$", "$54$50$01$00", 3 * 28)]
        [InlineData("White Space", "54 50 01 00", 3 * 28 - 1)]
        public void CopyPutsTheFrameOnTheClipboardInTheCheckedFormat(string option, string start, int length)
        {
            _vm.IsSerial = false;
            Choose("ProfileReset");
            _vm.TextOptions.Single(o => o.Text == option).Ischecked = true;

            _vm.CopyTheData.Execute(null);

            string copied = Clipboard.GetText();
            Assert.StartsWith(start, copied);
            Assert.Equal(length, copied.Length);
        }

        [Fact]
        public void AProfileCommandAsksForConfirmationAndSendsNothing()
        {
            Choose("ProfileLoadFrom");
            _vm.SelectedValue1 = ((DiscreteRange)_vm.ChosenFunction.InputParameters[0].Range).DiscreteValueList[0];

            _vm.SendData.Execute(null);

            // A profile command only raises the warning flag, so no answer is stored.
            Assert.True(_vm.IsWarningDialogShow);
            Assert.Null(_vm.DataReceived);
        }

        [Fact]
        public void APortThatCannotBeOpenedLeavesItDisconnected()
        {
            // Opening this port fails, so the status message carries the failure and IsConnect
            // stays false.
            _vm.SelectedSerialCom = "/dev/no-such-port";

            _vm.ConnectSerial.Execute(null);

            Assert.StartsWith("Cannot connect - ", _vm.StatusMassage);
            Assert.False(_vm.IsConnect);
        }

        [Fact]
        public void TheAnswersLengthIsReadMostSignificantByteFirst()
        {
            Assert.Equal(0x01020304, HelpFunctions.convertFromBytesToInt(new byte[] { 1, 2, 3, 4 }));
        }
    }
}
