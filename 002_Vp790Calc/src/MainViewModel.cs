/*
 * Drives a serial-port tool that sends function requests to a device and shows its replies. The
 * user picks a function through three cascading selections and fills in one or two values. Each
 * change runs GetSelctedValueAsSelectedType and then GenerateTheString to rebuild the hex text in
 * StringToSend. ConnectSerialfunc opens the port and writes a fixed handshake on a background
 * task. DataReceivedHandler, raised on the port's own thread, treats the first reply as the
 * handshake answer and sets IsConnect; later replies are buffered until a header plus its declared
 * length has arrived, then shown and acknowledged. Two AutoResetEvents let the sending code wait,
 * with a timeout, for that handler.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.IO.Ports;
using System.Net;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Controls;
using System.Security.Cryptography;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Threading;

namespace Vp790Calc
{
    internal class MainViewModel : NotifyPropertyChangedBase
    {
        /// <summary>
        /// Sets up the port, the option lists and the events before any binding reads them; the
        /// port stays closed until ConnectSerialfunc opens it.
        /// </summary>
        public MainViewModel()
        {
            _SerialPort = new SerialPort();
            _SerialPort.Encoding = Encoding.GetEncoding(28591); // one char for each byte, 0x00 to 0xFF

            // Subscribed before any port is opened, so every incoming chunk, including the
            // handshake answer, goes through DataReceivedHandler.
            _SerialPort.DataReceived += DataReceivedHandler;
            _theFunctions = new ConvetXML();

            // Serial framing is the default, so GenerateTheString keeps the outer header in front
            // of each message unless IsSerial is cleared.
            _IsSerial = true;

            // Each option gets this view model; the Text values are the keys matched by
            // CopyTheDatafunc and by the status converter.
            _TextOptions = new List<TextOption>
            {
                new TextOption(this) { Text = "0x", Ischecked = true },
                new TextOption(this) { Text = "$", Ischecked = false },
                new TextOption(this) { Text = "White Space", Ischecked = false }
            };

            _ValueOptions = new List<ValueOption>
            {
                new ValueOption(this) { Text = "HEX", Ischecked = true },
                new ValueOption(this) { Text = "ASCII", Ischecked = false }
            };

            ConnectString = ("Connect");

            StatusMassage = ("Disconnect");

            // Top-level functions come from ConvetXML and are listed sorted by Name.
            Mainfunctions = _theFunctions.getsubfunctions().functionList.OrderBy(a => a.Name).ToList();

            SerialComCollection = SerialPort.GetPortNames().ToObservableCollection();
            // This is null when the system reports no ports; ConnectSerialfunc checks for that
            // before opening.
            SelectedSerialCom = SerialPort.GetPortNames().FirstOrDefault();

            // All three events start unsignalled, so a WaitOne blocks until DataReceivedHandler
            // calls Set or the timeout passes.
            _mrEvntHandShake = new AutoResetEvent(false);
            _mrEvntDataSend = new AutoResetEvent(false);
            _mrETest = new AutoResetEvent(false);

            IsAbout = false;
            IsWaitScreenShow = false;
            _IsProfileCommand = false; 
            
        }
        #region Properties

        public bool IsAbout
        {
            get { return _IsAbout; }
            set { SetProperty(ref _IsAbout, value, "IsAbout"); }
        }
        public bool IsWaitScreenShow
        {
            get { return _IsWaitScreenShow; }
            set { SetProperty(ref _IsWaitScreenShow, value, "IsWaitScreenShow"); }
        }

        public bool IsWarningDialogShow
        {
            get { return _IsWarningDialogShow; }
            set { SetProperty(ref _IsWarningDialogShow, value, "IsWarningDialogShow"); }
        }

        #endregion

        #region DataReceivedHandler, SendData, CopyTheData,ShowDialog, Connect

        /// <summary>
        /// Each read builds a new RealyCommand bound to SendDatafunc; the other command properties
        /// below work the same way.
        /// </summary>
        public ICommand SendData
        {
            get
            {
                return new RealyCommand(SendDatafunc);
            }
        }

        /// <summary>
        /// Writes StringToSend to the port and blocks the calling thread for up to 500 ms until
        /// DataReceivedHandler signals that bytes arrived. DataReceived shows one fixed marker
        /// while waiting and another on timeout. The decoded reply replaces the marker later, from
        /// the handler.
        /// </summary>
        public void SendDatafunc()
        {
            // Lets DataReceivedHandler display the next complete reply; ConnectSerialfunc clears
            // this flag so handshake traffic is not shown.
            _IsClickToSendData = true;

            if (_StringToSend != null)
            {
                // Profile commands are sent only while IsWaitScreenShow is true, and otherwise the
                // warning dialog is raised instead; non-profile commands are sent whenever
                // StringToSend is not null.
                if (!_IsProfileCommand ||  (_IsProfileCommand && IsWaitScreenShow))
                {
                    // Drops any partial reply so the new one is parsed from its first byte.
                    _ansRecived = "";

                    DataReceived = "yyyy";

                    _SerialPort.DiscardInBuffer();
                    _SerialPort.DiscardOutBuffer();

                    // The hex text is parsed into bytes twice, once for the data and once for its
                    // count.
                    _SerialPort.Write(HelpFunctions.StringHexToByteArray(_StringToSend), 0, HelpFunctions.StringHexToByteArray(_StringToSend).Count());

                    // This waits only for the first bytes of an answer, not the full message, so a
                    // complete reply may still be arriving after this returns.
                    if (!_mrEvntDataSend.WaitOne(500))
                    {
                        DataReceived = "xxxx";

                        return;
                    }

                }
                else
                {
                    IsWarningDialogShow = true;
                }
            }

        }
        public ICommand ConnectSerial
        {
            get
            {
                return new RealyCommand(ConnectSerialfunc);
            }
        }

        /// <summary>
        /// Toggles the connection. When disconnected it opens SelectedSerialCom at 9600 baud, 8
        /// data bits and no parity, then completes asynchronously: IsConnect, ConnectString and
        /// StatusMassage change only when DataReceivedHandler gets the handshake answer. When
        /// connected it closes the port and resets that state at once.
        /// </summary>
        private void ConnectSerialfunc()
        {
            _IsClickToSendData = false;

            DataReceived = "yyyy";

            TimeNow = "";

            if (!IsConnect)
            {
                // Requires at least one port on the system and a closed port. An open port while
                // IsConnect is false means a handshake is pending or went unanswered, and the else
                // branch closes it.
                if (SerialPort.GetPortNames().FirstOrDefault() != null && !_SerialPort.IsOpen)
                {
                    _SerialPort.PortName = SelectedSerialCom; //try with available COM port
                    
                    _SerialPort.BaudRate = 9600;
                    _SerialPort.Parity = Parity.None;
                    _SerialPort.DataBits = 8;
                    
                    try
                    {
                        _SerialPort.Open();

                        // The handshake runs on a task so that the 1 s wait does not block the
                        // caller.
                        Task.Factory.StartNew(() =>
                        {
                            
                            string message = "53415001FFFFFFFF0000001D0000000054500100000000000000000D0000000050460140000000000000000100";
                            _SerialPort.Write(HelpFunctions.StringHexToByteArray(message), 0, HelpFunctions.StringHexToByteArray(message).Count());

                            // On timeout the port is closed and IsConnect stays false, so the next
                            // click starts over.
                            if (!_mrEvntHandShake.WaitOne(1000))
                            {
                                StatusMassage = ("Device does not respond - Make sure the cable is connected");
                                _SerialPort.Close();
                            }
                        });
                    }
                    catch (Exception) //cannot open this port
                    {
                        // Any exception from Open lands here; it only updates the status text, and
                        // the port stays closed.
                        StatusMassage = ("Cannot connect - The port is not available");
                    }
                }
                else
                {
                    if (_SerialPort.IsOpen)
                    {
                        _SerialPort.Close(); //restart whole process 
                    }
                    else
                    {
                        StatusMassage = ("Cannot connect - There is no port available");
                    }
                }
            }
            else
            {
                _SerialPort.Close();

                ConnectString = ("Connect");

                StatusMassage = ("Disconnected");

                IsConnect = false;
            }

        }

        /// <summary>
        /// Raised by SerialPort on a secondary thread whenever bytes arrive. While IsConnect is
        /// false, any data is taken as the handshake answer. Once connected, it collects replies
        /// and acknowledges each complete one with the same fixed message used after the handshake.
        /// </summary>
        private void DataReceivedHandler(object sender, SerialDataReceivedEventArgs e)
        {
            if (IsConnect)
            {
                // Set on the first bytes of any chunk, which ends SendDatafunc's 500 ms wait even
                // if the reply is not yet complete.
                _mrEvntDataSend.Set();

                string ackMessage = "73615001FFFFFFFF0000000000000000"; //message received on client

                // ReadExisting may return only part of a reply, so chunks are appended until
                // enough has arrived.
                _ansRecived += _SerialPort.ReadExisting();

                // The first 60 characters form a header. Because the encoding is single-byte, each
                // character is one byte, and characters 56 to 59 are the four bytes holding the
                // payload length.
                if (_ansRecived.Length >= 60)
                {
                    int theDataLen = HelpFunctions.convertFromBytesToInt(_SerialPort.Encoding.GetBytes(_ansRecived.Substring(56, 4)));

                    // Example: if those four bytes give 8, the message is complete once the buffer
                    // holds at least 68 characters, and the payload is characters 60 to 67.
                    if (_ansRecived.Length >= 60 + theDataLen)
                    {
                        // Replies that arrive while the flag is false, such as after a reconnect,
                        // are acknowledged but not shown.
                        if (_IsClickToSendData)
                        {
                            DataReceived = HelpFunctions.StringAsciiToStringByteData(_ansRecived.Substring(60, theDataLen));

                            // Clearing the wait flag here also closes the window in which
                            // SendDatafunc accepts profile commands.
                            IsWaitScreenShow = false;

                            TimeNow = (DateTime.Now).ToLongTimeString();
                        }

                        _SerialPort.Write(HelpFunctions.StringHexToByteArray(ackMessage), 0, HelpFunctions.StringHexToByteArray(ackMessage).Count());
                        // Any bytes beyond the declared length in this buffer are discarded along
                        // with the rest.
                        _ansRecived = "";
                    }
                }
            }
            //first answer from the device after the handshake
            else
            {
                // Releases the background handshake task in ConnectSerialfunc before its 1 s
                // timeout can close the port.
                _mrEvntHandShake.Set();

                string ackMessage = "73615001FFFFFFFF0000000000000000";

                // The handshake answer is read only to empty the port's buffer; its content is not
                // checked and is cleared below.
                _ansRecived += _SerialPort.ReadExisting();
                                
                _SerialPort.Write(HelpFunctions.StringHexToByteArray(ackMessage), 0, HelpFunctions.StringHexToByteArray(ackMessage).Count());

                IsConnect = true;
                _ansRecived = "";

                ConnectString = ("Disconnect");
                StatusMassage = ("Connected");
            }

        }

        public ICommand ShowDialog
        {
            get
            {
                return new RealyCommand(ShowDialogfunc);
            }
        }

        private void ShowDialogfunc()
        {
            IsAbout = true;
        }

        public ICommand CopyTheData
        {
            get
            {
                return new RealyCommand(CopyTheDatafunc);
            }
        }
        
        /// <summary>
        /// Copies StringToSend to the clipboard in the notation of SelectedTextOption, splitting it
        /// with HelpFunctions.Split into two-character pieces. For example, if the pieces are 0A
        /// and 1B, the 0x option gives 0x0A,0x1B, the $ option gives $0A$1B, and White Space gives
        /// 0A 1B.
        /// </summary>
        private void CopyTheDatafunc()
        {
            if (StringToSend != null)
            {
                string dataToReturn;

                switch (SelectedTextOption.Text)
                {
                    case "0x":
                        {
                            dataToReturn = string.Format("0x{0}", string.Join(",0x", HelpFunctions.Split(_StringToSend,2).ToArray()));
                        }
                        break;
                    case "$":
                        {
                            dataToReturn = string.Format("${0}", string.Join("$", HelpFunctions.Split(_StringToSend, 2).ToArray()));
                        }
                        break;
                    case "White Space":
                        {
                            dataToReturn = string.Join(" ", HelpFunctions.Split(_StringToSend, 2).ToArray());
                        }
                        break;
                    // Reached only if an option's text matches none of the three built in the
                    // constructor.
                    default:
                        dataToReturn = "ERROR";
                        break;
                }

                System.Windows.Forms.Clipboard.SetText(dataToReturn);
              
            }
        }

        #endregion

        #region Help Functions

    #region GetSelctedValueAsSelectedType
        /// <summary>
        /// Get as input Value1, Value2, type string
        /// </summary>
        /// <param name="Value1"></param>
        /// <param name="Value2"></param>
        /// <param name="myType"></param>
        /// <returns>As output Hex string</returns>
        /// 
        private string GetSelctedValueAsSelectedType(object Value1, object Value2, string myType)
        {
            // Turns Value1 into fixed-width hex according to myType; for example, UWORD16 10 gives
            // 000A and SWORD16 -1 gives FFFF. STRING values become hex text plus a 00 pair,
            // preceded by their pair count as produced by IntToNumOfByteData with width 4. A
            // non-null Value2 is appended after that: a string in the same length-prefixed form,
            // anything else as 8 hex digits.
            string theString;

            if (Value1 == null || myType == null)
            {
                if (myType == "STRING")
                {
                    Value1 = "0.0.0.0";
                    theString = HelpFunctions.StringAsciiToStringByteData((string)Value1) + "00";
                    _textValue = HelpFunctions.IntToNumOfByteData((theString.Length / 2), 4) + theString;

                }
                else return "ERROR";
            }

            // Discrete choices carry their number in value, which is then converted like a plain
            // number.
            if (Value1 is DiscreteValue)
            {
                Value1 = ((DiscreteValue) Value1).value;
            }

            

            switch (myType)
            {
                case "UWORD16":
                    // Convert throws OverflowException for values outside the target type's range
                    // and FormatException for non-numeric strings.
                    _textValue = Convert.ToUInt16(Value1).ToString("X4");

                    break;
                case "SWORD16":
                    _textValue = Convert.ToInt16(Value1).ToString("X4");

                    break;
                case "UWORD32":
                    _textValue = Convert.ToUInt32(Value1).ToString("X8");

                    break;
                case "SWORD32":
                    _textValue = Convert.ToInt32(Value1).ToString("X8");

                    break;
                case "BYTE":
                    _textValue = Convert.ToByte(Value1).ToString("X2");

                    break;
                case "STRING":

                    // IPAddress values are encoded through their dotted text, exactly like a
                    // string.
                    if (Value1.GetType() == typeof(IPAddress))
                    {
                        theString = HelpFunctions.StringAsciiToStringByteData(((IPAddress)Value1).ToString()) + "00";
                        _textValue = HelpFunctions.IntToNumOfByteData((theString.Length/2),4) + theString;
                    }
                    else
                    {
                        theString = HelpFunctions.StringAsciiToStringByteData((string)Value1) + "00";
                        _textValue = HelpFunctions.IntToNumOfByteData((theString.Length / 2), 4) + theString;
                    }
                    
                    break;
                default:
                    return "ERROR";
            }

            // Value2 does not follow myType; its encoding depends only on whether its runtime
            // value is a string.
            if (Value2 != null)
            {
                if (Value2 is string)
                {
                    string theString2 = HelpFunctions.StringAsciiToStringByteData((string)Value2) + "00";
                    _textValue = _textValue + HelpFunctions.IntToNumOfByteData((theString2.Length / 2), 4) + theString2;
                }
                else
                {
                    // Example: 5 is appended as 00000005.
                    _textValue = _textValue + Convert.ToUInt32(Value2).ToString("X8");
                }
            }

            // The result is also kept in the _textValue field, which later calls overwrite.
            return _textValue;
        }
    #endregion

    #region GenerateTheString
        /// <summary>
        /// Builds the message to send from the selected value
        /// </summary>
        /// <param name="IsSerial"></param>
        /// <param name="SelectedValueAsSelectedType"></param>
        /// <returns>As output Hex string</returns>
        /// 
        private string GenerateTheString(bool IsSerial, string SelectedValueAsSelectedType)
        {
            // Message format - Client -> Device
            // "PF" 
            // Function selection number  - byte
            // Client decimal number - dword
            // Length of current data  - dword
            // Curren data

            string FinalAnswer = "5046" +
                    HelpFunctions.IntToNumOfByteData(_chosenFunction.Id, 2) +
                    "00000000" +
                    HelpFunctions.IntToNumOfByteData(SelectedValueAsSelectedType.Length / 2, 4) +
                    SelectedValueAsSelectedType;

            // Message format - Client <-> Device
            // "TP"
            // File number - byte
            // decimal number for multiple packages  - dword
            // -Length of data
            // data "Sub", "FirstDataSent"
            string TP_dataToSend = "5450010000000000" + HelpFunctions.IntToNumOfByteData(FinalAnswer.Length / 2, 4) + "00000000";

          
            // Message format - Client <-> Device

            // "SA"
            // Error code (status): 0 – OK, FF – error
            // decimal number for multiple packages  - dword
            // length of data - dword
            // data
            var dataToSend = "53415001FFFFFFFF" + HelpFunctions.IntToNumOfByteData(((FinalAnswer.Length + TP_dataToSend.Length) / 2), 4) + "00000000";

            // Every length field above counts bytes as the hex-character count divided by two, so
            // a value text of 000A puts 2 in the innermost length field; the outer lengths also
            // include the inner headers. With IsSerial the outer header stays in front of the two
            // inner blocks; otherwise it is dropped and the message starts with the second block.
            if (IsSerial)
            {
                dataToSend += TP_dataToSend + FinalAnswer;
            }
            else dataToSend = TP_dataToSend + FinalAnswer;

            return dataToSend;

        }
    #endregion

        #endregion

        #region IsConnect, ConnectString, ConnectFieldText

        /// <summary>
        /// Within this class it becomes true only in DataReceivedHandler on the handshake answer,
        /// and false only in ConnectSerialfunc's disconnect branch.
        /// </summary>
        public bool IsConnect
        {
            get { return _IsConnect; }
            set { SetProperty(ref _IsConnect, value, "IsConnect"); }
        }

        public string ConnectString
        {
            get { return _ConnectString; }
            set { SetProperty(ref _ConnectString, value, "ConnectString"); }
        }
        #endregion

        #region SerialComCollection, SelectedSerialCom, TimeNow

        public ObservableCollection<string> SerialComCollection
        {
            get { return _SerialComCollection; }
            set { SetProperty(ref _SerialComCollection, value, "SerialComCollection"); }
        }

        public string SelectedSerialCom
        {
            get { return _SelectedSerialCom; }
            set { SetProperty(ref _SelectedSerialCom, value, "SelectedSerialCom"); }

        }

        public string TimeNow
        {
            get { return _TimeNow; }
            set { SetProperty(ref _TimeNow, value, "TimeNow"); }
        }
        #endregion

        #region StringToSend, DataReceived, StatusMassage, IsSerial

        public string StringToSend
        {
            get { return _StringToSend; }
            set { SetProperty(ref _StringToSend, value, "StringToSend"); }
        }

        public string DataReceived
        {
            get { return _DataReceived; }
            set { SetProperty(ref _DataReceived, value, "DataReceived"); }
        }

        public string StatusMassage
        {
            get { return _StatusMassage; }
            set { SetProperty(ref _StatusMassage, value, "StatusMassage"); }
        }
        #endregion

        #region IsSerial, SelectedValue1, SelectedValue2, SelectedValueAsSelectedType

        public bool IsSerial
        {
            get { return _IsSerial; }
            set { SetProperty(ref _IsSerial, value, "IsSerial"); }
        }

        /// <summary>
        /// Setting either value rebuilds the message only when a chosen function has at least one
        /// input parameter; the first parameter's type decides the encoding.
        /// </summary>
        public object SelectedValue1
        {
            get { return _SelectedValue1; }
            set
            {
                SetProperty(ref _SelectedValue1, value, "SelectedValue1");

                if (_chosenFunction != null)
                {
                    if (_chosenFunction.InputParameters.Count > 0)
                    {
                        SelectedValueAsSelectedType = GetSelctedValueAsSelectedType(
                            _SelectedValue1, _SelectedValue2, _chosenFunction.InputParameters[0].type);
                    }
                }
            }
        }

        public object SelectedValue2
        {
            get { return _SelectedValue2; }
            set
            {
                SetProperty(ref _SelectedValue2, value, "SelectedValue2");

                if (_chosenFunction != null && _chosenFunction.InputParameters.Count > 0)
                {
                    SelectedValueAsSelectedType = GetSelctedValueAsSelectedType(
                        _SelectedValue1, _SelectedValue2, _chosenFunction.InputParameters[0].type);
                }
            }
        }

        /// <summary>
        /// Setting this text, even to the same value, regenerates StringToSend whenever a function
        /// is chosen and the text is not null.
        /// </summary>
        public string SelectedValueAsSelectedType
        {
            get { return _SelectedValueAsSelectedType; }
            set
            {
                SetProperty(ref _SelectedValueAsSelectedType, value, "SelectedValueAsSelectedType");

                if (_chosenFunction != null && _SelectedValueAsSelectedType!=null)
                {
                    StringToSend = GenerateTheString(IsSerial, _SelectedValueAsSelectedType);
                }
            }
        }
        
        #endregion

        #region TextOptions, SelectedTextOption, ValueOptions, SelectedValueOption

        public List<TextOption> TextOptions
        {
            get { return _TextOptions; }
            set { SetProperty(ref _TextOptions, value, "TextOptions"); }
        }

        public TextOption SelectedTextOption
        {
            get { return _SelectedTextOption; }
            set { SetProperty(ref _SelectedTextOption, value, "SelectedTextOption"); }
        }

        public List<ValueOption> ValueOptions
        {
            get { return _ValueOptions; }
            set { SetProperty(ref _ValueOptions, value, "ValueOptions"); }
        }

        public ValueOption SelectedValueOption
        {
            get { return _SelectedValueOption; }
            set { SetProperty(ref _SelectedValueOption, value, "SelectedValueOption"); }
        }

        #endregion
        #region Functions

        /// <summary>
        /// Changing the function clears StringToSend and the stored values. The value fields are
        /// reset without going through their setters, so no change notice is raised and no message
        /// is built. A function without inputs gets an empty value text at once, which builds a
        /// message with a zero-length payload.
        /// </summary>
        public Subfunction ChosenFunction
        {
            get { return _chosenFunction; }
            set
            {
                SetProperty(ref _chosenFunction, value, "ChosenFunction");

                StringToSend = "";
                
                _SelectedValue1 = null;
                _SelectedValue2 = null;

                if (_chosenFunction != null && _chosenFunction.InputParameters.Count == 0)
                {
                    SelectedValueAsSelectedType = string.Empty;
                }

            }
        }

        public List<Function> Mainfunctions
        {
            get { return _mainfunctions; }
            set { SetProperty(ref _mainfunctions, value, "Mainfunctions"); }
        }

        /// <summary>
        /// The previous chosen function and third-level list are cleared before the new selection
        /// is stored, so earlier choices do not carry over.
        /// </summary>
        public Function SelectMainFunction
        {
            get { return _selectMainFunction; }
            set
            {
                ChosenFunction = null;
                SubsubFunctions = null;

                SetProperty(ref _selectMainFunction, value, "SelectMainFunction");

                if (SelectMainFunction != null)
                {
                    // These three names mark profile commands, which SendDatafunc sends only while
                    // the wait screen is shown.
                    if (_selectMainFunction.Name == "ProfileLoadFrom" || 
                        _selectMainFunction.Name == "ProfileReset" ||
                        _selectMainFunction.Name == "ProfileSaveAs")
                    {
                        _IsProfileCommand = true;
                    }
                    else
                    {
                        _IsProfileCommand = false;
                    }

                    //filt just for "Empty"
                    if (SelectMainFunction.subfunctionList.Count(a => a.Sub1 == "empty") > 0)
                    {
                        // When any entry has Sub1 set to empty there is no sub-level to pick, so
                        // the first entry of the list becomes the chosen function.
                        ChosenFunction = SelectMainFunction.subfunctionList.First();
                    }
                }
            }
        }

        /// <summary>
        /// An entry whose Sub2 is empty is chosen directly; in every non-null case the third list
        /// is refilled with all entries that share its Sub1.
        /// </summary>
        public Subfunction SelectedSubFunction
        {
            get { return _selectedSubFunction; }
            set
            {
                SetProperty(ref _selectedSubFunction, value, "SelectedSubFunction");
                if (value != null)
                {
                    if (SelectedSubFunction.Sub2 == "empty")
                    {
                        ChosenFunction = SelectedSubFunction;
                    }
                    SubsubFunctions = SelectMainFunction.subfunctionList.Where(a => a.Sub1 == SelectedSubFunction.Sub1).ToList();
                }
            }
        }

        public List<Subfunction> SubsubFunctions
        {
            get { return _subsubFunctions; }
            set { SetProperty(ref _subsubFunctions, value, "SubsubFunctions"); }
        }

        /// <summary>
        /// Any change, including null, is passed straight to ChosenFunction.
        /// </summary>
        public Subfunction SelectedSubsubFunction
        {
            get { return _selectedSubsubFunction; }
            set 
            { 
                SetProperty(ref _selectedSubsubFunction, value, "SelectedSubsubFunction");
                ChosenFunction = SelectedSubsubFunction;
            }
        }


        #endregion

        #region Field definitions

        /// <summary>
        /// Scratch result shared by the calls to GetSelctedValueAsSelectedType.
        /// </summary>
        private string _textValue;
        /// <summary>
        /// Reply buffer, appended to by DataReceivedHandler across events and reset after each
        /// complete message and before each send.
        /// </summary>
        private string _ansRecived;
        private ConvetXML _theFunctions;
        private SerialPort _SerialPort;

        //an initial state of "Non signal"
        private AutoResetEvent _mrEvntHandShake;
        /// <summary>
        /// Set by DataReceivedHandler when bytes arrive; SendDatafunc waits on it.
        /// </summary>
        private AutoResetEvent _mrEvntDataSend;
        private AutoResetEvent _mrETest;
        private bool _IsAbout;
        private bool _IsWaitScreenShow; //"Executing..."
        private bool _IsProfileCommand;

        /// <summary>
        /// Set true by SendDatafunc and false by ConnectSerialfunc; decides whether complete
        /// replies are displayed.
        /// </summary>
        private bool _IsClickToSendData;
        private bool _IsWarningDialogShow; //show warning no sending because 1. no live 2. button disable

        //Status string is actually the text the its bound to the lable in status bar at the bottom of the application
        //Connect string is the text of the connect button, and it gets updated acording to the state of the port
        private bool _IsConnect;
        private string _ConnectString;


        private ObservableCollection<string> _SerialComCollection; //the list of all the serial communications from the system
        private string _SelectedSerialCom; //the selected item (from the list in the combo box) 
        private string _TimeNow;

        private string _StringToSend; //the string to send to the connection
        private string _DataReceived; //the data received from the connection
        private string _StatusMassage; //show the status GUI
        private bool _IsSerial;

        //Selected occurance contact the selected occurent for the "Value 1"
        private object _SelectedValue1;

        //Selected occurance contact the selected occurent for the "Value 2"
        private object _SelectedValue2;

        //Value selected by as Value1 and Value2 as selected type (for example "UWORD32")
        private string _SelectedValueAsSelectedType;

        private List<TextOption> _TextOptions;
        private TextOption _SelectedTextOption;
        private List<ValueOption> _ValueOptions;
        private ValueOption _SelectedValueOption;

        /// <summary>
        /// The function whose Id and input parameters drive message building; it stays null until a
        /// selection resolves to one.
        /// </summary>
        private Subfunction _chosenFunction;
        private List<Function> _mainfunctions;
        private Function _selectMainFunction;

        private Subfunction _selectedSubFunction;
        private List<Subfunction> _subsubFunctions;
        private Subfunction _selectedSubsubFunction;

        
        #endregion
    }
}
