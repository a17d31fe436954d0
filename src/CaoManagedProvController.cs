/*
 * Exposes the machine's location service as a CAO controller. The constructor creates a
 * GeoCoordinateWatcher and subscribes to its position events, and FinalConnect restarts the
 * watcher and checks its state. Each position event copies the latest latitude and longitude into
 * public fields, and controller-owned variable objects read those fields when their value is
 * requested. The first controller constructed also fills the static maps of known system and user
 * variable names; every provider object class reads these maps to list names, and variables read
 * them to accept or reject a name. FinalDisconnect stops the watcher, and DisposeManagedObjects
 * unsubscribes from it and disposes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ORiN2.ManagedCaoProvBase;
using System.Device.Location;

namespace CaoProv.GeoCoordinateWatcher
{
    [Serializable]
    [ProgId(PROG_ID)]
    [Guid(CLSID)]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(CAOPROVLib._ICaoProvControllerEvents))]
    public class CaoManagedProvController : CaoManagedProvControllerBase
    {

        /// <summary>
        /// Owned by this instance: created in the constructor, started only by FinalConnect,
        /// stopped by FinalConnect and FinalDisconnect, and disposed in DisposeManagedObjects.
        /// </summary>
        private System.Device.Location.GeoCoordinateWatcher watcher;
        /// <summary>
        /// Both hold degrees and stay 0.0 until the first position event, so a read before any fix
        /// returns 0, 0, which looks the same as a real position there.
        /// </summary>
        public double CurrentGeoLocationLatitude = 0.0;
        public double CurrentGeoLocationLongitude = 0.0;
        /// <summary>
        /// Both text fields keep this placeholder until the first position event, so the Location
        /// and FormatLocation variables return it before any fix.
        /// </summary>
        public string CurrentGeoLocation = "Not acquired yet";
        public string CurrentFormatGeoLocation = "Not acquired yet";

        /// <summary>
        /// Rewrites all four fields from watcher.Position rather than from e on every reported
        /// change. For latitude 35.5 and longitude 139.25, the strings become "35.5, 139.25" and
        /// "Latitude: 35.5, Longitude: 139.25", using the current culture's decimal separator.
        /// </summary>
        private void Watcher_PositionChanged(object sender, GeoPositionChangedEventArgs<GeoCoordinate> e)
        {
            CurrentGeoLocationLatitude = watcher.Position.Location.Latitude;
            CurrentGeoLocationLongitude = watcher.Position.Location.Longitude;

            CurrentGeoLocation = string.Format("{0}, {1}", CurrentGeoLocationLatitude, CurrentGeoLocationLongitude);
            CurrentFormatGeoLocation = string.Format("Latitude: {0}, Longitude: {1}", CurrentGeoLocationLatitude, CurrentGeoLocationLongitude);
        }

        #region コンストラクタ・デストラクタ
        public CaoManagedProvController()
        {
            // The lock object is static, so when controllers are constructed concurrently only the
            // first to enter builds each map; later ones see the map as non-null and skip. The
            // maps are shared by all instances and are never rebuilt.
            lock (initializeSyncRoot)
            {
                watcher = new System.Device.Location.GeoCoordinateWatcher();
                // Subscribed at construction, before any connect, so events that start once
                // FinalConnect starts the watcher reach the handler; DisposeManagedObjects removes
                // the subscription.
                watcher.PositionChanged += Watcher_PositionChanged;
                if (systemVariableMap == null)
                {
                    systemVariableMap = new Dictionary<SystemVariableInfo, SystemVariableInfo>();
                    InitializeSystemVariableMap();
                }
                if (userVariableMap == null)
                {
                    userVariableMap = new Dictionary<UserVariableInfo, UserVariableInfo>();
                    InitializeUserVariableMap();
                }
            }
        }

        /// <summary>
        /// マップにシステム変数情報を追加する
        /// </summary>
        /// <param name="type">変数の属するオブジェクトの種類</param>
        /// <param name="name">変数名</param>
        private void AddSystemVariable(ParentObjectType type, string name)
        {
            SystemVariableInfo item = new SystemVariableInfo(type, name);
            // Assigning through the indexer with the item as its own key makes the map a set.
            // Adding a name that is already present under the same object type, ignoring case,
            // replaces the entry instead of throwing.
            systemVariableMap[item] = item;
        }

        /// <summary>
        /// システム変数情報のマップを作成する
        /// </summary>
        private void InitializeSystemVariableMap()
        {
            // コントローラ
            AddSystemVariable(ParentObjectType.Controller, "@VERSION");
            AddSystemVariable(ParentObjectType.Controller, "@MAKER_NAME");
        }

        private void AddUserVariable(ParentObjectType type, string name)
        {
            UserVariableInfo item = new UserVariableInfo(type, name);
            userVariableMap[item] = item;
        }
        private void InitializeUserVariableMap()
        {
            // コントローラ
            AddUserVariable(ParentObjectType.Controller, "Location_Latitude");
            AddUserVariable(ParentObjectType.Controller, "Location_Longitude");
            // Each name here has to match one of the upper-cased cases in the variable class's
            // GetUserVariableValue for a read to succeed; for example, Location_Latitude becomes
            // LOCATION_LATITUDE after upper-casing.
            AddUserVariable(ParentObjectType.Controller, "Location");
            AddUserVariable(ParentObjectType.Controller, "FormatLocation");
        }

        #endregion

        #region COMサーバ登録／登録解除

        /// <summary>
        /// COMサーバ登録時に実行される関数(regasmにより実行される)
        /// </summary>
        [ComRegisterFunction]
        internal static void RegisterFunction(Type type)
        {
            // regasm calls this with the type being registered; the work is delegated to the base
            // class along with PROG_ID and PROVIDER_NAME.
            CaoManagedProvControllerBase.RegasmRegisterLocalServer(type, PROG_ID, PROVIDER_NAME);
        }

        /// <summary>
        /// COMサーバ登録解除時に実行される関数(regasmにより実行される)
        /// </summary>
        [ComUnregisterFunction]
        internal static void UnregisterFunction(Type type)
        {
            CaoManagedProvControllerBase.RegasmUnregisterLocalServer(type);

        }

        #endregion


        #region CaoManagedProvControllerBase のメンバー

        protected override void FinalConnect(string bstrName, string bstrOption)
        {
            //GPSサービスを再起動して繋ぎ直す。停止してから開始しないと止められる事がある
            watcher.Stop();
            //エラーになる場合があるので、リトライは行わない
            if (!watcher.TryStart(suppressPermissionPrompt: false, timeout: TimeSpan.FromMilliseconds(2000)))
            {
                throw new NotSupportedException("Can not start location services");
            }
            //無効になっていないか
            if (watcher.Status == GeoPositionStatus.Disabled)
            {
                throw new NotSupportedException("GPS is disabled");
            }
            //アプリケーションに対する許可を取得しているか
            if (watcher.Permission != GeoPositionPermission.Granted)
            {
                throw new NotSupportedException("No permission for Applications to access GPS");
            }
        }

        protected override void FinalDisconnect()
        {
            // Stopping leaves the subscription and the last stored position untouched, so
            // variables keep returning the last values after a disconnect.
            watcher.Stop();
        }

        protected override void DisposeManagedObjects()
        {
            // The handler is removed before Dispose so that it cannot run against a watcher that
            // has already been disposed.
            watcher.PositionChanged -= Watcher_PositionChanged;
            watcher.Dispose();
        }

        protected override void DisposeUnmanagedObjects()
        {
            
        }

        public override int Attribute
        {
            get { return (int)ControllerAttributeValue.CTRL_ATTR_NONE; }
        }

        protected override object FinalExecute(string command, object data)
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        public override string Help
        {
            get { return ""; }
        }

        public override object get_CommandNames(string bstrOption)
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        public override object get_ExtensionNames(string bstrOption)
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        public override object get_FileNames(string bstrOption)
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        public override object get_RobotNames(string bstrOption)
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        public override object get_TaskNames(string bstrOption)
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        /// <summary>
        /// システム変数名の一覧を取得する
        /// </summary>
        public override object get_VariableNames(string bstrOption)
        {
            // bstrOption is ignored. Collects controller-level names from the system map first and
            // then from the user map. With the maps as the constructor fills them, this returns
            // six names: the two @ names and the four location names, each group in its
            // dictionary's enumeration order.
            List<string> names = new List<string>();
            foreach (SystemVariableInfo info in systemVariableMap.Keys)
            {
                if (info.ParentObject == ParentObjectType.Controller)
                {
                    names.Add(info.Name);
                }
            }
            foreach (UserVariableInfo info in userVariableMap.Keys)
            {
                if (info.ParentObject == ParentObjectType.Controller)
                {
                    names.Add(info.Name);
                }
            }
            return names.ToArray();
        }

        /// <summary>
        /// Every factory below ignores its name and option and returns a new object; any name check
        /// happens later, in that object's FinalInitialize.
        /// </summary>
        protected override CaoManagedProvCommandBase CreateCommand(string name, string option)
        {
            return new CaoManagedProvCommand();
        }

        protected override CaoManagedProvExtensionBase CreateExtension(string name, string option)
        {
            return new CaoManagedProvExtension();
        }

        protected override CaoManagedProvFileBase CreateFile(string name, string option)
        {
            return new CaoManagedProvFile();
        }

        protected override CaoManagedProvRobotBase CreateRobot(string name, string option)
        {
            return new CaoManagedProvRobot();
        }

        protected override CaoManagedProvTaskBase CreateTask(string name, string option)
        {
            return new CaoManagedProvTask();
        }

        protected override CaoManagedProvVariableBase CreateVariable(string name, string option)
        {
            // A variable whose Parent is a controller reads that controller's location fields in
            // GetUserVariableValue.
            return new CaoManagedProvVariable();
        }
        #endregion

        #region 定数

        // プロバイダ名
        public const string PROVIDER_NAME = " GeoCoordinateWatcher CAO Provider";

        // システム変数一覧
        public static Dictionary<SystemVariableInfo, SystemVariableInfo> systemVariableMap = null;

        // ユーザー変数一覧
        public static Dictionary<UserVariableInfo, UserVariableInfo> userVariableMap = null;
        // 初期化の排他制御用
        private static object initializeSyncRoot = new object();

        // カエディタで使用される識別子
        public const string PROG_ID = "CaoProv.GeoCoordinateWatcher";

        // CLSID
        private const string CLSID = "77b46647-ad6a-4367-91cc-570349a9d5a6";

        #endregion

    }
}
