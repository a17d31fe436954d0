/*
 * Defines the kinds of provider object that can own a variable, and the key type for the
 * controller's system variable map. Two keys are equal when the owner type matches and the names
 * match ignoring case; the hash and the ordering use the same upper-cased name, so lookups like
 * ContainsKey behave consistently.
 */
using System;

namespace CaoProv.GeoCoordinateWatcher
{
    public enum ParentObjectType : int
    {
        /// <summary>
        /// The values are numbered Controller 0, Task 1, Robot 2, Extension 3 and File 4, and
        /// CompareTo orders keys by these numbers first.
        /// </summary>
        Controller = 0,
        Task,
        Robot,
        Extension,
        File
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class SystemVariableInfo : IComparable<SystemVariableInfo>
    {
        #region システム変数情報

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
        public SystemVariableInfo(ParentObjectType parent, string name)
        {
            _parentObject = parent;
            _name = name;
        }

        #endregion

        #region Object のメンバー

        public override bool Equals(object obj)
        {
            // Any object that is not a SystemVariableInfo, including a UserVariableInfo with the
            // same owner and name, compares unequal.
            SystemVariableInfo varInfo = obj as SystemVariableInfo;
            if (varInfo == null)
            {
                return false;
            }
            return (ParentObject == varInfo.ParentObject) && (Name.ToUpper() == varInfo.Name.ToUpper());
        }

        public override int GetHashCode()
        {
            // The owner type formats as its enum name, so (Controller, "Location") and
            // (Controller, "LOCATION") both hash "Controller\tLOCATION" and land together, as
            // Equals requires.
            return string.Format("{0}\t{1}", ParentObject, Name.ToUpper()).GetHashCode();
        }

        #endregion

        #region IComparable<SystemVariableInfo> のメンバー

        public int CompareTo(SystemVariableInfo other)
        {
            int result = ParentObject.CompareTo(other.ParentObject);
            if (result == 0)
            {
                // Names are compared only when owner types tie, for example (Controller, "b")
                // sorts before (Task, "a").
                result = Name.ToUpper().CompareTo(other.Name.ToUpper());
            }
            return result;
        }

        #endregion
    }
}
