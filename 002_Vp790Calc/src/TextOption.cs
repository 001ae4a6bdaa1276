/*
 * Holds one selectable text option's text and checked state for MainViewModel. Checking it makes
 * it the view model's SelectedTextOption, and unchecking leaves that selection as it was.
 */
using System;

namespace Vp790Calc
{
    class TextOption : NotifyPropertyChangedBase
    {
        public TextOption(MainViewModel mvm)
        {
            _mvm = mvm;
        }

        private MainViewModel _mvm;

        private String _text;
        public String Text                                   // property
        {
            get { return _text; }     // get method
            set { SetProperty(ref _text, value, "Text"); }  // set method
        }

        private Boolean _isChekhed;
        public Boolean Ischecked                                   // property
        {
            get { return _isChekhed; }     // get method
            set
            {
                SetProperty(ref _isChekhed, value, "Ischecked");
                // Only a true value is passed on, so the view model always holds the most recently
                // checked option.
                if (_isChekhed)
                {
                    _mvm.SelectedTextOption = this;

                }
            }  // set method
        }
    }
}
