/*
 * Checks that NotifyPropertyChanged, given a lambda that reads a property, raises PropertyChanged
 * with that property's name.
 */
using System.Collections.Generic;
using PriteTia.Common;
using Xunit;

namespace Vp790Calc.Tests
{
    public class ViewModelBaseTests
    {
        private class SampleViewModel : ViewModelBase<SampleViewModel>
        {
            public string Title { get; set; }

            public void TitleChanged()
            {
                NotifyPropertyChanged(vm => vm.Title);
            }
        }

        [Fact]
        public void NotifyPropertyChangedRaisesThePropertyNamedByTheExpression()
        {
            var vm = new SampleViewModel();
            var names = new List<string>();
            vm.PropertyChanged += (s, e) => names.Add(e.PropertyName);

            vm.TitleChanged();

            // Exactly one event, named Title, is expected.
            Assert.Equal(new[] { "Title" }, names);
        }
    }
}
