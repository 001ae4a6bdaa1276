/*
 * Checks the hex frame the view model builds from the chosen function and its values, and the data
 * part on its own, for each value type. The serial SA header is present unless a test turns
 * IsSerial off.
 */
using System.Linq;
using System.Net;
using Xunit;

namespace Vp790Calc.Tests
{
    // The frame (SA header when serial, TP header, PF message) built from the chosen
    // function and its value, as the value inputs set it.
    public class CommandFrameTests
    {
        private readonly MainViewModel _vm = new MainViewModel();

        /// <summary>
        /// Picks the main function, then the first entry with the given sub1 only when choosing the
        /// main function did not already settle ChosenFunction.
        /// </summary>
        private void Choose(string name, string sub1 = "Set")
        {
            _vm.SelectMainFunction = _vm.Mainfunctions.Single(f => f.Name == name);
            if (_vm.ChosenFunction == null)
                _vm.SelectedSubFunction = _vm.SelectMainFunction.subfunctionList.First(s => s.Sub1 == sub1);
        }

        private DiscreteValue Discrete(string description)
        {
            return ((DiscreteRange)_vm.ChosenFunction.InputParameters[0].Range).DiscreteValueList
                .Single(v => v.description == description);
        }

        [Fact]
        public void AUWord16ValueMakesTheWholeFrame()
        {
            Choose("Brightness");
            _vm.SelectedValue1 = 50L;

            // The lengths chain: the PF message is 14 bytes, so the TP header carries 0E, and the
            // SA header carries 1E, which is 30, the 16-byte TP header plus those 14; 0032 is 50
            // in two bytes.
            Assert.Equal(
                "53415001FFFFFFFF0000001E00000000" +
                "54500100000000000000000E00000000" +
                "5046000100000000000000020032",
                _vm.StringToSend);
        }

        /// <summary>
        /// Negative numbers are two's complement at the type's width (-5 in 16 bits is FFFB,
        /// -100000 in 32 bits is FFFE7960); text gets a four-byte length that counts a trailing
        /// zero byte, so AB becomes 3, then 4142, then 00.
        /// </summary>
        [Theory]
        [InlineData("Contrast", -5L, "FFFB")]
        [InlineData("Offset", -100000L, "FFFE7960")]
        [InlineData("Delay", 70000L, "00011170")]
        [InlineData("DeviceName", "AB", "00000003414200")]
        public void EachTypeEncodesItsValue(string function, object value, string data)
        {
            Choose(function);
            _vm.SelectedValue1 = value;

            Assert.Equal(data, _vm.SelectedValueAsSelectedType);
            Assert.EndsWith(data, _vm.StringToSend);
        }

        [Fact]
        public void AByteFromTheListOfValuesIsOneByte()
        {
            Choose("Input");
            _vm.SelectedValue1 = Discrete("DVI");

            Assert.Equal("01", _vm.SelectedValueAsSelectedType);
        }

        [Fact]
        public void AnIPAddressIsSentAsItsText()
        {
            Choose("IPAddress");
            _vm.SelectedValue1 = IPAddress.Parse("10.0.0.1");

            Assert.Equal("00000009" + "31302E302E302E3100", _vm.SelectedValueAsSelectedType);
        }

        /// <summary>
        /// The first value 7 goes out as 0007; the second follows as length-prefixed, zero-ended
        /// text under Set or as a four-byte number under Get.
        /// </summary>
        [Theory]
        [InlineData("Set", "Hi", "0007" + "00000003486900")]
        [InlineData("Get", 2L, "0007" + "00000002")]
        public void ASecondValueFollowsTheFirstAsTextOrNumber(string sub1, object second, string data)
        {
            Choose("Label", sub1);
            _vm.SelectedValue1 = "7";
            _vm.SelectedValue2 = second;

            Assert.Equal(data, _vm.SelectedValueAsSelectedType);
            Assert.EndsWith(data, _vm.StringToSend);
        }

        [Fact]
        public void AFunctionWithNoInputHasEmptyData()
        {
            Choose("Brightness", "Get");
            _vm.SelectedValue2 = 2L;

            // Brightness Get takes no input, so the value set above sends nothing and the frame
            // ends with a zero data length.
            Assert.EndsWith("5046" + "0002" + "00000000" + "00000000", _vm.StringToSend);
        }

        [Fact]
        public void ALengthKeepsOnlyTheBytesAskedFor()
        {
            Assert.Equal("345678", HelpFunctions.IntToNumOfByteData(0x12345678, 3));
        }

        [Fact]
        public void WithoutSerialTheFrameHasNoSAHeader()
        {
            _vm.IsSerial = false;
            Choose("Brightness");
            _vm.SelectedValue1 = 50L;

            Assert.Equal("54500100000000000000000E00000000" + "5046000100000000000000020032", _vm.StringToSend);
        }

        [Fact]
        public void ANumberFunctionWithNoValueYetIsAnError()
        {
            Choose("Brightness");
            _vm.SelectedValue1 = null;

            Assert.Equal("ERROR", _vm.SelectedValueAsSelectedType);
        }
    }
}
