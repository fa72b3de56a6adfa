/*
 * Lets the user say where a temperature and humidity sensor is attached: on a function card on a
 * serial port, or on a function card reached through a sending card's network port. The
 * constructor fills both serial-port lists. TempAndHumSensor then maps between the controls and
 * one of two sensor objects, turning the 1-based numbers shown on screen into the 0-based values
 * stored, and back. Each radio-button click, and the property setter, enables only the panel for
 * the chosen option. The form's text is swapped for the loaded language when it opens.
 */
#region 引用命名空间

using System;
using System.IO.Ports;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Nova.Airs.LCT.SeriseCardsFunBoard;
using Nova.CommunicationDataFrame;
using Nova.Hook;
using Nova.LCT.GUL;
using Nova.LCT.SubVedioBrightConfigure;
using Nova.MultiAreaProgram;
using Nova.PlayContainer;
using Nova.PlayerPanelExecutor;
using Nova.ProjectCommon;
using Nova.Resource.WordFormatConvertUtils;
using Nova.Runtime;
using SelmeTro;
using SelmeTro.AppConfigure;
using SelmeTro.Common;
using SelmeTro.Drawing.Commom;
using SelmeTro.Language;
using SelmeTro.Player;
using SelmeTro.UI.Client.Commom;
using Nova.SWF;
using Nova.Windows.Forms;

#endregion

namespace GallaRex
{
    public partial class Form_HumitureSensorSetting : Office2007Form
    {
        #region 初始化
 
        /// <summary>
        /// Both combo boxes get the same list of port names, so the same port can be chosen on
        /// either panel.
        /// </summary>
        public Form_HumitureSensorSetting()
        {
            InitializeComponent();

            string[] portNames = System.IO.Ports.SerialPort.GetPortNames();
            foreach (string portName in portNames)
            {
                this.comboBox_FunCardCom.Items.Add(portName);
                this.comboBox_SendingCard.Items.Add(portName);
            }
            // With no ports, both lists stay empty and unselected, so the getter returns an empty
            // ComName.
            if (portNames != null && portNames.Length > 0)
            {
                this.comboBox_FunCardCom.SelectedIndex = 0;
                this.comboBox_SendingCard.SelectedIndex = 0;
            }
        }

        #endregion


        #region 公共属性

        public Nova.Class.ITemerAndHumiditySensor TempAndHumSensor
        {
            get
            {
                // Only the fields of the checked option are read; the other panel's values are
                // ignored.
                if (this.radioButton_OnComFunCard.Checked)
                {
                    Nova.Class.SensorOnComFunctionCard sensorOnFunCard = new Nova.Class.SensorOnComFunctionCard();
                    sensorOnFunCard.ComName = this.comboBox_FunCardCom.Text;
                    // The on-screen value 1..10 becomes 0..9; for example, 3 is stored as 2.
                    sensorOnFunCard.ConnectIndex = (byte)(this.numericUpDown_ConnectIndex_OnComFunCard.Value - 1);
                    return sensorOnFunCard;
                }
                else
                {
                    Nova.Class.SensorOnPortFunctionCard sensorOnPortFunCard = new Nova.Class.SensorOnPortFunctionCard();
                    sensorOnPortFunCard.ComName = this.comboBox_SendingCard.Text;
                    sensorOnPortFunCard.SendingCardNo = (byte)(this.numericUpDown_SendingCardIndex.Value - 1);
                    sensorOnPortFunCard.PortIndex = (byte)(this.numericUpDown_PortIndex.Value - 1);
                    // FunctionCardNo is the only value stored as UInt16; the others are bytes.
                    sensorOnPortFunCard.FunctionCardNo = (UInt16)(this.numericUpDow_FunCardIndex.Value - 1);
                    sensorOnPortFunCard.ConnectIndex = (byte)(this.numericUpDown_ConnectIndex.Value - 1);
                    return sensorOnPortFunCard;
                }
            }
            set
            {
                // A null value leaves every control as it is.
                if (value != null)
                {
                    // Any Type other than OnComFunctionCard is taken as the network-port case.
                    if (value.Type == Nova.Class.SensorLocType.OnComFunctionCard)
                    {
                        this.radioButton_OnComFunCard.Checked = true;
                        Nova.Class.SensorOnComFunctionCard sensorOnComFunCard = value as Nova.Class.SensorOnComFunctionCard;
                        // If the stored port is not among this machine's ports, the combo box
                        // keeps its current selection.
                        if (this.comboBox_FunCardCom.Items.Contains(sensorOnComFunCard.ComName))
                        {
                            this.comboBox_FunCardCom.SelectedIndex = this.comboBox_FunCardCom.Items.IndexOf(sensorOnComFunCard.ComName);
                        }
                        // This reverses the getter's offset, so a stored 0 shows as 1.
                        this.numericUpDown_ConnectIndex_OnComFunCard.Value = (decimal)(sensorOnComFunCard.ConnectIndex + 1);
                    }
                    else
                    {
                        this.radioButton_OnPortFunCard.Checked = true;
                        Nova.Class.SensorOnPortFunctionCard sensorOnPortFunCard = value as Nova.Class.SensorOnPortFunctionCard;
                        if (this.comboBox_SendingCard.Items.Contains(sensorOnPortFunCard.ComName))
                        {
                            this.comboBox_SendingCard.SelectedIndex = this.comboBox_SendingCard.Items.IndexOf(sensorOnPortFunCard.ComName);
                        }
                        this.numericUpDown_SendingCardIndex.Value = (decimal)(sensorOnPortFunCard.SendingCardNo + 1);
                        this.numericUpDown_PortIndex.Value = (decimal)(sensorOnPortFunCard.PortIndex + 1);
                        this.numericUpDow_FunCardIndex.Value = (decimal)(sensorOnPortFunCard.FunctionCardNo + 1);
                        this.numericUpDown_ConnectIndex.Value = (decimal)(sensorOnPortFunCard.ConnectIndex + 1);
                    }
                    // Setting Checked from code does not raise Click, so the panels are switched
                    // here as a click does: the chosen option's panel is enabled, the other's not.
                    this.radioButton_OnComFunCard_Click(this, EventArgs.Empty);
                }
            }
        }
        #endregion


        #region 窗体事件 

        /// <summary>
        /// Both buttons share one handler, which reads the state of both radio buttons.
        /// </summary>
        private void radioButton_OnPortFunCard_Click(object sender, EventArgs e)
        {
            this.radioButton_OnComFunCard_Click(sender, e);
        }

        private void radioButton_OnComFunCard_Click(object sender, EventArgs e)
        {
            // Each panel follows its own radio button, so exactly one panel is enabled after any
            // click.
            this.panel_ComFunCard.Enabled = this.radioButton_OnComFunCard.Checked;
            this.panel_PortFunCard.Enabled = this.radioButton_OnPortFunCard.Checked;
        }

        private void Form_HumitureSensorSetting_Load(object sender, EventArgs e)
        {
            // Runs when the form loads, after the constructor, and takes the language file path
            // from FormMain.
            Nova.Resource.Language.MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, this);
        }

        #endregion

    }
}
