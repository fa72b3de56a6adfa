// Stand-in for the LED sender card libraries (Nova.Sender.DetectNovaSender, the LED server proxy Nova.LCT.Message.Client, Nova.LCT.GigabitSystem.Common, Nova.Equipment.Protocol.TGProtocol, Nova.IO.Port): no sender card or LED server is attached here, so detection answers 'not found' and the server answers 'not connected'.
using System;
using System.Collections.Generic;
using System.Threading;
using Nova.IO.Port;
using Nova.LCT.GigabitSystem.Common;

namespace Nova.IO.Port
{
    public enum CommResults
    {
        S_OK = 0,
        Success = S_OK,
        Failed = 1,
        TimeOut = 2,
        NoDevice = 3
    }
}

namespace Nova.LCT.GigabitSystem.Common
{
    public enum PackageResults
    {
        PACKAGERESULT_SUCCESS = 0,
        PACKAGERESULT_FAILED = 1,
        PACKAGERESULT_NOTSENT = 2
    }

    /// <summary>Sender card models; the value is the card's model id.</summary>
    public enum NSCardType
    {
        Unknown = 0,
        TGS_2 = 0x0101,
        NSCARD_MARS = 0x0201
    }

    public static class CommandTimeOut
    {
        public const int SENDER_SAVEPARAMS_TIMEOUT = 5000;
    }

    public static class CustomTransform
    {
        public static NSCardType ModelIdToNSCarType(int modelId)
        {
            return Enum.IsDefined(typeof(NSCardType), modelId) ? (NSCardType)modelId : NSCardType.Unknown;
        }
    }

    public delegate void CompletePackageRequestEventHandler(object sender, CompletePackageRequestEventArgs e);

    /// <summary>A write request for one sender card, with the result once it has been handled.</summary>
    public class PackageRequestWriteData
    {
        public string SenderId { get; set; }
        public byte PortIndex { get; set; }
        public int TimeOut { get; set; }
        public string RequestName { get; set; }
        public byte[] Data { get; set; }
        public object UserData { get; set; }
        public CompletePackageRequestEventHandler CompleteCallback { get; set; }
        public CommResults CommResult { get; set; }
        public int AckCode { get; set; }
        public PackageResults PackResult { get; set; }

        public PackageRequestWriteData()
        {
            CommResult = CommResults.NoDevice;
            AckCode = -1;
            PackResult = PackageResults.PACKAGERESULT_NOTSENT;
        }
    }

    public class CompletePackageRequestEventArgs : EventArgs
    {
        public CompletePackageRequestEventArgs(PackageRequestWriteData request)
        {
            Request = request;
        }

        public PackageRequestWriteData Request { get; private set; }
    }
}

namespace Nova.Equipment.Protocol.TGProtocol
{
    public static class TGProtocolParser
    {
        /// <summary>Builds the request that switches the virtual capture of a sender card on or off.</summary>
        public static PackageRequestWriteData SetVirtualCaptureEnable(string senderId, byte portIndex, int timeOut, string requestName,
            bool isBroadcast, bool enable, CompletePackageRequestEventHandler callback, object userData)
        {
            return new PackageRequestWriteData
            {
                SenderId = senderId,
                PortIndex = isBroadcast ? (byte)0xFF : portIndex,
                TimeOut = timeOut,
                RequestName = requestName,
                Data = new byte[] { (byte)(enable ? 1 : 0) },
                CompleteCallback = callback,
                UserData = userData
            };
        }
    }
}

namespace Nova.LCT.Message.Client
{
    public class ConnectEquipmentEventArgs : EventArgs
    {
        public ConnectEquipmentEventArgs(string equipmentId)
        {
            EquipmentId = equipmentId;
        }

        public string EquipmentId { get; private set; }
    }

    public delegate void ConnectEquipmentEventHandler(object sender, ConnectEquipmentEventArgs e);

    /// <summary>A sender card the LED server reports.</summary>
    public class EquipmentInfo
    {
        public int ModuleID { get; set; }
    }

    /// <summary>
    /// Client of the LED server process. The server is not present here: registering fails, no
    /// equipment is reported, requests are not sent and no server event is raised.
    /// </summary>
    public class LCTServerMessageProxy
    {
        private readonly Dictionary<string, EquipmentInfo> _equipmentTable = new Dictionary<string, EquipmentInfo>();
        private bool _registered;

        public event NotifyRegisterErrEventHandler NotifyRegisterErrEvent;
        public event EventHandler ServerProcessChanged;
        public event EventHandler CompleteConnectAllController;
        public event ConnectEquipmentEventHandler CompleteConnectEquipment;
        public event EventHandler EquipmentChangeEvent;

        public Dictionary<string, EquipmentInfo> EquipmentTable
        {
            get { return _equipmentTable; }
        }

        public void Initalize()
        {
            _equipmentTable.Clear();
        }

        public bool Register(string clientGuid, out string serverVersion)
        {
            serverVersion = "";
            _registered = false;
            return _registered;
        }

        public void UnRegister()
        {
            _registered = false;
        }

        public void Terminate()
        {
            _registered = false;
            _equipmentTable.Clear();
        }

        public bool SendRequestWriteData(PackageRequestWriteData request)
        {
            if (request == null || !_registered || !_equipmentTable.ContainsKey(request.SenderId))
                return false;
            return true;
        }
    }
}

namespace Nova.Sender
{
    /// <summary>
    /// Looks for a sender card every period and reports the result through SenderDetectEvent. No
    /// sender card is attached here: each detection reports NotFindSender.
    /// </summary>
    public class DetectNovaSender
    {
        public enum GetSenderResultType
        {
            FindSenderSuccess,
            NotFindSender
        }

        public delegate void SenderDetectEventHandler(object sender, GetSenderResultType res);

        private Timer _timer;

        public event SenderDetectEventHandler SenderDetectEvent;

        public bool IsDetecting
        {
            get { return _timer != null; }
        }

        /// <summary>Detects at once and then every <paramref name="periodSeconds"/> seconds.</summary>
        public void StartDetect(int periodSeconds)
        {
            TerminateDetect();
            int period = Math.Max(1, periodSeconds) * 1000;
            _timer = new Timer(delegate { Detect(); }, null, 0, period);
        }

        public void TerminateDetect()
        {
            Timer t = _timer;
            _timer = null;
            if (t != null)
                t.Dispose();
        }

        private void Detect()
        {
            SenderDetectEventHandler handler = SenderDetectEvent;
            if (handler != null && _timer != null)
                handler(this, GetSenderResultType.NotFindSender);
        }
    }
}
