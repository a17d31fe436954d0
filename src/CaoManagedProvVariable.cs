/*
 * Serves variable reads for every provider object. A name starting with "@" is treated as a system
 * variable and any other name as a user variable, and each is looked up in the controller's static
 * map under the object type of the variable's Parent. FinalInitialize rejects names missing from
 * the matching map, so only registered names produce a variable object. Reads return the provider
 * version, a fixed maker string, or the parent controller's latest location fields. Every write,
 * and every read of a name not handled in the switches, raises NotImplementedException.
 */
using System;
using System.Reflection;
using ORiN2.ManagedCaoProvBase;


namespace CaoProv.GeoCoordinateWatcher
{
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CaoManagedProvVariable : CaoManagedProvVariableBase
    {
        #region 定数

        // システム変数定義ファイルから使用される
        public const string VARIABLE_NAME_VERSION = "@VERSION";
        /// <summary>
        /// The switch in GetSystemVariableValue compares upper-cased names against these constants,
        /// so they must stay upper case to match.
        /// </summary>
        public const string VARIABLE_NAME_MAKER_NAME = "@MAKER_NAME";

        #endregion

        #region Version／MakerName メンバ（システム変数用）
        private static string Version
        {
            get
            {
                Version version = Assembly.GetExecutingAssembly().GetName().Version;
                return string.Format("{0}.{1}.{2}", version.Major, version.Minor, version.Build);
            }
        }

        private static string MakerName
        {
            get
            {
                return "VALNETO";
            }
        }


        #endregion

        #region CaoManagedProvVariableBase のメンバー

        protected override void FinalInitialize(string bstrName, string bstrOption, CaoManagedProvBase parent)
        {
            // The "@" prefix decides which map is consulted; the same test routes both Value
            // accessors, so a name is always handled as the same kind of variable.
            if (Name.StartsWith("@"))
            {
                // GetObjectType throws InvalidOperationException if Parent is not one of the five
                // provider classes, so that case fails before the lookup.
                SystemVariableInfo varInfo = new SystemVariableInfo(GetObjectType(), Name);
                // The lookup ignores case, so "@version" under a controller matches the registered
                // "@VERSION".
                if (CaoManagedProvController.systemVariableMap.ContainsKey(varInfo))
                {
                    return;
                }
            }
            else
            {
                UserVariableInfo varInfo = new UserVariableInfo(GetObjectType(), Name);
                if (CaoManagedProvController.userVariableMap.ContainsKey(varInfo))
                {
                    return;
                }
            }
            // ここに到達したら、不明な変数。不明な変数の場合はExceptionを投げないとCaoProvException例外が発生した時と振る舞いが変わる模様
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        protected override void DisposeManagedObjects()
        {
            
        }

        protected override void DisposeUnmanagedObjects()
        {
            
        }

        /// <summary>
        /// A fixed attribute value of VAR_ATTR_NONE is returned for every variable, whatever its
        /// name.
        /// </summary>
        public override int Attribute
        {
            get { return (int)VariableAttributeValue.VAR_ATTR_NONE; }
        }

        public override string Help
        {
            get { return ""; }
        }

        public override int Microsecond
        {
            get { throw new NotImplementedException("The method or operation is not implemented."); }
        }

        public override object Value
        {
            get
            {
                object value = null;
                // 変数値取得
                if (Name.StartsWith("@"))
                {
                    value = GetSystemVariableValue();
                }
                else
                {
                    value = GetUserVariableValue();
                }

                // The value is passed through the library's ConvertDecimalToCy helper before being
                // returned; the location doubles and the string values go through the same call.
                return ManagedCaoProvUtility.ConvertDecimalToCy(value);
            }
            set
            {
                // 変数値設定
                if (Name.StartsWith("@"))
                {
                    // Both write paths throw: PutSystemVariableValue after its lookup, and
                    // PutUserVariableValue for every parent type.
                    PutSystemVariableValue(value);
                }
                else
                {
                    PutUserVariableValue(value);
                }
            }
        }

        #endregion

        #region システム変数メンバー

        /// <summary>
        /// 変数の属するオブジェクトの種類を返す
        /// </summary>
        /// <returns>オブジェクトの種類</returns>
        private ParentObjectType GetObjectType()
        {
            // The type tests run in order, and the first match wins; a Parent of any other type
            // raises InvalidOperationException.
            if (Parent is CaoManagedProvController)
            {
                return ParentObjectType.Controller;
            }
            else if (Parent is CaoManagedProvTask)
            {
                return ParentObjectType.Task;
            }
            else if (Parent is CaoManagedProvRobot)
            {
                return ParentObjectType.Robot;
            }
            else if (Parent is CaoManagedProvExtension)
            {
                return ParentObjectType.Extension;
            }
            else if (Parent is CaoManagedProvFile)
            {
                return ParentObjectType.File;
            }
            else
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// システム変数情報を返す
        /// </summary>
        /// <exception cref="NotImplementedException">システム変数情報が存在しない</exception>
        /// <returns>システム変数情報</returns>
        private SystemVariableInfo GetSystemVariableInfo()
        {
            // This repeats the lookup done in FinalInitialize, so it throws only if the map has no
            // entry for this name and parent type at access time.
            SystemVariableInfo varInfo = new SystemVariableInfo(GetObjectType(), Name);
            if (!(CaoManagedProvController.systemVariableMap.ContainsKey(varInfo)))
            {
                throw new NotImplementedException();
            }
            return varInfo;
        }

        /// <summary>
        /// 変数情報を返す
        /// </summary>
        /// <exception cref="NotImplementedException">ユーザー変数情報が存在しない</exception>
        /// <returns>ユーザー変数情報</returns>
        private UserVariableInfo GetUserVariableInfo()
        {
            UserVariableInfo varInfo = new UserVariableInfo(GetObjectType(), Name);
            if (!(CaoManagedProvController.userVariableMap.ContainsKey(varInfo)))
            {
                throw new NotImplementedException();
            }
            return varInfo;
        }

        /// <summary>
        /// システム変数値取得
        /// </summary>
        /// <returns>システム変数値</returns>
        private object GetSystemVariableValue()
        {
            SystemVariableInfo varInfo = GetSystemVariableInfo();

            // コントローラのシステム変数のみ値を返す
            string variableName = varInfo.Name.ToUpper();
            bool notImplemented = false;
            object result = null;
            // Only controller-owned system variables return values; the same name under any other
            // parent type ends in NotImplementedException.
            if (varInfo.ParentObject == ParentObjectType.Controller)
            {
                switch (variableName)
                {
                    case VARIABLE_NAME_MAKER_NAME:
                        result = MakerName;
                        break;

                    case VARIABLE_NAME_VERSION:
                        result = Version;
                        break;

                    default:
                        notImplemented = true;
                        break;
                }
            }
            else
            {
                notImplemented = true;
            }

            if (notImplemented)
            {
                throw new NotImplementedException();
            }

            return result;
        }

        // ユーザー変数値取得
        private object GetUserVariableValue()
        {
            // This lookup throws before the switch if the name is not registered under the
            // parent's type.
            UserVariableInfo varInfo = GetUserVariableInfo();

            // 各種変数名に対する値を設定

            string variableName = varInfo.Name.ToUpper();
            bool notImplemented = false;
            object result = null;
            switch (varInfo.ParentObject)
            {
                case ParentObjectType.Controller:
                    {
                        // This cast holds because ParentObject is Controller only when
                        // GetObjectType found Parent to be a CaoManagedProvController.
                        CaoManagedProvController parentController = (CaoManagedProvController)this.Parent;

                        switch (variableName)
                        {
                            // ロボット位置情報
                            case "LOCATION_LATITUDE":
                                // The values are read live from the controller at each access, so
                                // they reflect the last position event. Before any event they are
                                // 0.0 or the placeholder text.
                                result = parentController.CurrentGeoLocationLatitude;
                                break;

                            case "LOCATION_LONGITUDE":
                                result = parentController.CurrentGeoLocationLongitude;
                                break;

                            case "LOCATION":
                                result = parentController.CurrentGeoLocation;
                                break;

                            case "FORMATLOCATION":
                                result = parentController.CurrentFormatGeoLocation;
                                break;

                            default:
                                notImplemented = true;
                                break;
                        }
                    }
                    break;

                // The remaining parent types have no user variables with values, so every read for
                // them raises NotImplementedException.
                case ParentObjectType.Extension:
                    notImplemented = true;
                    break;

                case ParentObjectType.File:
                    notImplemented = true;
                    break;

                case ParentObjectType.Robot:
                    notImplemented = true;
                    break;

                case ParentObjectType.Task:
                    notImplemented = true;
                    break;

                default:
                    notImplemented = true;
                    break;
            }

            if (notImplemented)
            {
                throw new NotImplementedException();
            }

            return result;
        }

        #endregion


        #region ユーザー変数メンバー

        /// <summary>
        /// システム変数設定（書き込み可能なシステム変数はない）
        /// </summary>
        /// <param name="value">値</param>
        private void PutSystemVariableValue(object value)
        {
            // The lookup runs first, so an unknown name fails on the lookup before the
            // unconditional throw that follows.
            GetSystemVariableInfo();
            throw new NotImplementedException();
        }

        /// <summary>
        /// ユーザー変数設定
        /// </summary>
        /// <param name="value">値</param>
        private void PutUserVariableValue(object value)
        {
            // Every branch of the switch below sets notImplemented, so any user variable write
            // raises NotImplementedException after the name is validated.
            UserVariableInfo varInfo = GetUserVariableInfo();

            // 各種変数名に対して値を設定

            string variableName = varInfo.Name.ToUpper();
            bool notImplemented = false;
            switch (varInfo.ParentObject)
            {
                case ParentObjectType.Controller:
                    notImplemented = true;
                    break;

                case ParentObjectType.Extension:
                    notImplemented = true;
                    break;

                case ParentObjectType.File:
                    notImplemented = true;
                    break;

                case ParentObjectType.Robot:
                    notImplemented = true;
                    break;

                case ParentObjectType.Task:
                    notImplemented = true;
                    break;

                default:
                    notImplemented = true;
                    break;
            }

            if (notImplemented)
            {
                throw new NotImplementedException();
            }
        }

        #endregion
    }
}
