// Stand-in for System.Device.Location (System.Device.dll), the Windows location API, which Mono
// does not have. It is not a location device: its input is the setting GEO_POSITION in the
// environment, read at TryStart.
//   unset or empty          no device, TryStart returns false
//   disabled                started, Status Disabled
//   denied                  started, Permission Denied
//   latitude,longitude      started, Ready and Granted, Position set to that fix (invariant
//                           culture, for example 35.5,139.25) and PositionChanged raised once
// Once disposed it cannot be started again.
using System.Globalization;

namespace System.Device.Location
{
    public class GeoCoordinate
    {
        public GeoCoordinate(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; private set; }

        public double Longitude { get; private set; }
    }

    public class GeoPosition<T>
    {
        public GeoPosition(T location)
        {
            Location = location;
        }

        public T Location { get; private set; }
    }

    public class GeoPositionChangedEventArgs<T> : EventArgs
    {
        public GeoPositionChangedEventArgs(GeoPosition<T> position)
        {
            Position = position;
        }

        public GeoPosition<T> Position { get; private set; }
    }

    public enum GeoPositionStatus
    {
        NoData,
        Ready,
        Disabled
    }

    public enum GeoPositionPermission
    {
        Unknown,
        Granted,
        Denied
    }

    public class GeoCoordinateWatcher : IDisposable
    {
        // 位置の入力となる環境変数
        private const string SETTING_NAME = "GEO_POSITION";

        private bool disposed;

        public event EventHandler<GeoPositionChangedEventArgs<GeoCoordinate>> PositionChanged;

        /// <summary>
        /// The last fix; null until one is read.
        /// </summary>
        public GeoPosition<GeoCoordinate> Position { get; private set; }

        public GeoPositionStatus Status { get; private set; }

        public GeoPositionPermission Permission { get; private set; }

        /// <summary>
        /// Reads GEO_POSITION; the fix, if any, is reported before this returns, so the timeout is
        /// never waited for.
        /// </summary>
        public bool TryStart(bool suppressPermissionPrompt, TimeSpan timeout)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
            string setting = Environment.GetEnvironmentVariable(SETTING_NAME);
            if (string.IsNullOrEmpty(setting))
            {
                return false;
            }
            Status = (setting == "disabled") ? GeoPositionStatus.Disabled : GeoPositionStatus.Ready;
            Permission = (setting == "denied") ? GeoPositionPermission.Denied : GeoPositionPermission.Granted;
            if ((Status == GeoPositionStatus.Ready) && (Permission == GeoPositionPermission.Granted))
            {
                string[] parts = setting.Split(',');
                if (parts.Length != 2)
                {
                    throw new FormatException(SETTING_NAME + " must be disabled, denied or latitude,longitude: " + setting);
                }
                GeoCoordinate location = new GeoCoordinate(
                    double.Parse(parts[0], CultureInfo.InvariantCulture),
                    double.Parse(parts[1], CultureInfo.InvariantCulture));
                Position = new GeoPosition<GeoCoordinate>(location);
                EventHandler<GeoPositionChangedEventArgs<GeoCoordinate>> handler = PositionChanged;
                if (handler != null)
                {
                    handler(this, new GeoPositionChangedEventArgs<GeoCoordinate>(Position));
                }
            }
            return true;
        }

        /// <summary>
        /// Stops reporting; the last fix stays in Position.
        /// </summary>
        public void Stop()
        {
            Status = GeoPositionStatus.NoData;
        }

        /// <summary>
        /// Stops and releases the device.
        /// </summary>
        public void Dispose()
        {
            Stop();
            disposed = true;
        }
    }
}
