// Stand-in for the temperature/humidity sensor libraries (Nova.Class sensor settings, Nova.LCT.TemAndHumReader): the settings are kept; no sensor is attached here, so the reader reads nothing.
using System;
using Nova.Class;

namespace Nova.Class
{
    public enum SensorLocType
    {
        OnComFunctionCard,
        OnPortFunctionCard
    }

    public interface ITemerAndHumiditySensor
    {
        SensorLocType Type { get; }
    }

    /// <summary>A sensor on a function card reached through a COM port.</summary>
    [Serializable]
    public class SensorOnComFunctionCard : ITemerAndHumiditySensor
    {
        public SensorLocType Type { get { return SensorLocType.OnComFunctionCard; } }
        public string ComName { get; set; }
        public byte ConnectIndex { get; set; }
    }

    /// <summary>A sensor on a function card behind a sending card's port.</summary>
    [Serializable]
    public class SensorOnPortFunctionCard : ITemerAndHumiditySensor
    {
        public SensorLocType Type { get { return SensorLocType.OnPortFunctionCard; } }
        public string ComName { get; set; }
        public byte SendingCardNo { get; set; }
        public byte PortIndex { get; set; }
        public UInt16 FunctionCardNo { get; set; }
        public byte ConnectIndex { get; set; }
    }
}

namespace Nova.LCT
{
    /// <summary>Reads the configured sensor. The sensor's card is not attached here: BeginRead finds nothing to read.</summary>
    public class TemAndHumReader : IDisposable
    {
        public ITemerAndHumiditySensor Sensor { get; set; }

        public bool IsReading { get; private set; }

        public void BeginRead()
        {
            IsReading = false;
        }

        public void Dispose()
        {
            IsReading = false;
            Sensor = null;
        }
    }
}
