/*
 * Holds a message whose number, value, timestamp, description, source and destination are fixed at
 * construction. The shorter constructors chain into the six-argument one, filling omitted values
 * with the current local time and empty strings. The read-only properties return the stored
 * values.
 */
using System;
using ORiN2.ManagedCaoProvBase;
using System.Runtime.InteropServices;


namespace CaoProv.GeoCoordinateWatcher
{
    [Serializable]
    [Guid("4aaeafc6-410e-4e57-95ed-caaf9e6eb319")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class CaoManagedProvMessage : CaoManagedProvMessageBase
    {
        #region コンストラクタ・デストラクタ
        /// <summary>
        /// The timestamp comes from DateTime.Now, in local time, when the message is constructed,
        /// not when it is read.
        /// </summary>
        public CaoManagedProvMessage(int number, object value)
            : this(number, value, System.DateTime.Now, string.Empty, string.Empty, string.Empty)
        {
        }

        public CaoManagedProvMessage(int number, object value, DateTime datetime)
            : this(number, value, datetime, string.Empty, string.Empty, string.Empty)
        {
        }

        public CaoManagedProvMessage(int number, object value, DateTime datetime, string description)
            : this(number, value, datetime, description, string.Empty, string.Empty)
        {
        }

        public CaoManagedProvMessage(int number, object value, DateTime datetime, string description, string source)
            : this(number, value, datetime, description, source, string.Empty)
        {
        }

        /// <summary>
        /// Arguments are stored as given, so a null description, source or destination stays null;
        /// only the shorter overloads substitute empty strings.
        /// </summary>
        public CaoManagedProvMessage(int number, object value, DateTime datetime, string description, string source, string destination)
        {
            _number = number;
            _value = value;
            _datetime = datetime;
            _description = description;
            _source = source;
            _destination = destination;
        }
        #endregion

        #region メッセージ情報
        private int _number;
        private object _value;
        private DateTime _datetime;
        private string _description;
        private string _source;
        private string _destination;
        #endregion

        #region CaoManagedProvMessageBase のメンバー

        protected override void DisposeManagedObjects()
        {
            
        }

        protected override void DisposeUnmanagedObjects()
        {
            
        }

        /// <summary>
        /// There is nothing to reset because the fields are set once in the constructor and never
        /// written again.
        /// </summary>
        public override void Clear()
        {
            
        }

        public override void Reply(object vntData)
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        /// <summary>
        /// The stored DateTime is returned boxed, to fit the base property's object type.
        /// </summary>
        public override object DateTime
        {
            get { return _datetime; }
        }

        public override string Description
        {
            get { return _description; }
        }

        public override string Destination
        {
            get { return _destination; }
        }

        public override int Number
        {
            get { return _number; }
        }

        public override string Source
        {
            get { return _source; }
        }

        /// <summary>
        /// Returns the object reference passed to the constructor.
        /// </summary>
        public override object Value
        {
            get { return _value; }
        }

        #endregion
    }
}
