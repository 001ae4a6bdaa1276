/*
 * Checks how the view model loads its function list and narrows it to one chosen subfunction;
 * ChosenFunction stays null until the picks leave exactly one entry.
 */
using System.Linq;
using Xunit;

namespace Vp790Calc.Tests
{
    // The function list comes from the embedded resource and is picked as the window's
    // combo boxes pick it: main function, then sub1, then sub2 where sub2 is not "empty".
    public class FunctionPickingTests
    {
        private readonly MainViewModel _vm = new MainViewModel();

        private Function Main(string name)
        {
            return _vm.Mainfunctions.Single(f => f.Name == name);
        }

        [Fact]
        public void TheWholeListLoadsSortedByNameWithEveryKindOfRange()
        {
            var names = _vm.Mainfunctions.Select(f => f.Name).ToList();
            Assert.Equal(14, names.Count);
            Assert.Equal(names.OrderBy(n => n), names);

            // Each range kind keeps its own limits: a sequence its max as the hex text from the
            // list, a discrete range its entries in list order, a string range its character
            // count.
            var delay = (SequenceRange)Main("Delay").subfunctionList[0].InputParameters[0].Range;
            Assert.Equal("0x0001FFFF", delay.max);
            var input = (DiscreteRange)Main("Input").subfunctionList[0].InputParameters[0].Range;
            Assert.Equal(new[] { "HDMI", "DVI", "VGA" }, input.DiscreteValueList.Select(v => v.description));
            Assert.Equal(15, ((StringRange)Main("IPAddress").subfunctionList[0].InputParameters[0].Range).characters);
            Assert.IsType<CharRange>(Main("Label").subfunctionList[0].InputParameters[1].Range);
            Assert.Empty(Main("ProfileReset").subfunctionList[0].InputParameters);
        }

        [Fact]
        public void AFunctionWhoseSub1IsEmptyIsChosenAtOnce()
        {
            // Freeze has an empty sub1, so its first subfunction is chosen with no further pick.
            _vm.SelectMainFunction = Main("Freeze");

            Assert.Same(Main("Freeze").subfunctionList[0], _vm.ChosenFunction);
        }

        [Fact]
        public void ASub1WhoseSub2IsEmptyIsChosen()
        {
            _vm.SelectMainFunction = Main("Brightness");
            Assert.Null(_vm.ChosenFunction);

            // Get has an empty sub2, so picking it ends the choice.
            _vm.SelectedSubFunction = Main("Brightness").subfunctionList.Single(s => s.Sub1 == "Get");

            Assert.Equal(2, _vm.ChosenFunction.Id);
        }

        [Fact]
        public void OtherwiseTheSub2IsPickedFromThatSub1sEntries()
        {
            var window = Main("Window");
            _vm.SelectMainFunction = window;
            _vm.SelectedSubFunction = window.subfunctionList.First(s => s.Sub1 == "Set");

            Assert.Null(_vm.ChosenFunction);
            // Only the Set entries are offered, in list order.
            Assert.Equal(new[] { "Width", "Height" }, _vm.SubsubFunctions.Select(s => s.Sub2));
            Assert.All(_vm.SubsubFunctions, s => Assert.Equal("Set", s.Sub1));

            _vm.SelectedSubsubFunction = _vm.SubsubFunctions[1];
            Assert.Equal(14, _vm.ChosenFunction.Id);

            // Changing the main function clears both the chosen subfunction and the sub2 list.
            _vm.SelectMainFunction = Main("Brightness");
            Assert.Null(_vm.ChosenFunction);
            Assert.Null(_vm.SubsubFunctions);
        }
    }
}
