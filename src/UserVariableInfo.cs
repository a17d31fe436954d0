/*
 * Defines the key type for the controller's user variable map, following the same equality,
 * hashing and ordering rules as the system variable key: the owner type must match, and names
 * match ignoring case. Because it is a separate class, a user key never equals a system key.
 */
using System;

namespace CaoProv.GeoCoordinateWatcher
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class UserVariableInfo : IComparable<UserVariableInfo>
    {
        #region ユーザー変数情報

        // 変数を所有するオブジェクトの種類
        private ParentObjectType _parentObject;
        public ParentObjectType ParentObject
        {
            get { return _parentObject; }
        }

        // 変数名
        private string _name;
        public string Name
        {
            get { return _name; }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="parent">変数を所有するオブジェクトの種類</param>
        /// <param name="name">変数名</param>
        public UserVariableInfo(ParentObjectType parent, string name)
        {
            _parentObject = parent;
            _name = name;
        }

        #endregion

        #region Object のメンバー

        public override bool Equals(object obj)
        {
            // The type test keeps user keys distinct from SystemVariableInfo keys that have the
            // same owner and name.
            UserVariableInfo varInfo = obj as UserVariableInfo;
            if (varInfo == null)
            {
                return false;
            }
            return (ParentObject == varInfo.ParentObject) && (Name.ToUpper() == varInfo.Name.ToUpper());
        }

        public override int GetHashCode()
        {
            // Hashes "Controller\tLOCATION_LATITUDE" for both "Location_Latitude" and
            // "LOCATION_LATITUDE", so it agrees with the case-insensitive Equals.
            return string.Format("{0}\t{1}", ParentObject, Name.ToUpper()).GetHashCode();
        }

        #endregion

        #region IComparable<UserVariableInfo> のメンバー

        public int CompareTo(UserVariableInfo other)
        {
            // Orders first by the owner type's numeric value and then by upper-cased name; other
            // must be non-null, since its properties are read directly.
            int result = ParentObject.CompareTo(other.ParentObject);
            if (result == 0)
            {
                result = Name.ToUpper().CompareTo(other.Name.ToUpper());
            }
            return result;
        }

        #endregion

    }
}
