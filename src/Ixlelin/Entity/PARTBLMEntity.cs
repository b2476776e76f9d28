/*
 * Maps each public property onto a PARTBLM column through AttributeMapping, so
 * StreamContext.Columns gets both the table name and the column-to-property map from these
 * attributes alone. Reads go through Fill, which turns NULL into "" or the type's default. Saves
 * go through ToColumn, which turns decimals into invariant text and unset dates into NULL. The
 * string fields start as "", so inserting a new entity without setting them writes empty strings
 * rather than NULL.
 */
using System;

using Dot.StreamObject;

namespace Ixlelin.Entity
{
    /// <summary>
    /// 物料主檔 (the item master)
    /// </summary>
    [Serializable]
    public class PARTBLMEntity : EntityObject
    {
        [AttributeMapping(TableName = "PARTBLM", ColumnName = "ITEM_NO")]
        public string ITEM_NO
        {
            get { return this._ITEM_NO; }
            set { this._ITEM_NO = value; }
        }

        [AttributeMapping(TableName = "PARTBLM", ColumnName = "ITEM_ABBR_NAME")]
        public string ITEM_ABBR_NAME
        {
            get { return this._ITEM_ABBR_NAME; }
            set { this._ITEM_ABBR_NAME = value; }
        }

        [AttributeMapping(TableName = "PARTBLM", ColumnName = "ITEM_NAME01")]
        public string ITEM_NAME01
        {
            get { return this._ITEM_NAME01; }
            set { this._ITEM_NAME01 = value; }
        }

        [AttributeMapping(TableName = "PARTBLM", ColumnName = "ITEM_NAME02")]
        public string ITEM_NAME02
        {
            get { return this._ITEM_NAME02; }
            set { this._ITEM_NAME02 = value; }
        }

        [AttributeMapping(TableName = "PARTBLM", ColumnName = "ITEM_ALIAS_NAME")]
        public string ITEM_ALIAS_NAME
        {
            get { return this._ITEM_ALIAS_NAME; }
            set { this._ITEM_ALIAS_NAME = value; }
        }

        [AttributeMapping(TableName = "PARTBLM", ColumnName = "UOM_CODE")]
        public string UOM_CODE
        {
            get { return this._UOM_CODE; }
            set { this._UOM_CODE = value; }
        }

        [AttributeMapping(TableName = "PARTBLM", ColumnName = "PROJ_NO")]
        public string PROJ_NO
        {
            get { return this._PROJ_NO; }
            set { this._PROJ_NO = value; }
        }

        [AttributeMapping(TableName = "PARTBLM", ColumnName = "CLASS_CODE")]
        public string CLASS_CODE
        {
            get { return this._CLASS_CODE; }
            set { this._CLASS_CODE = value; }
        }

        [AttributeMapping(TableName = "PARTBLM", ColumnName = "CAT_CODE")]
        public string CAT_CODE
        {
            get { return this._CAT_CODE; }
            set { this._CAT_CODE = value; }
        }

        [AttributeMapping(TableName = "PARTBLM", ColumnName = "ABC_CLASS_CODE")]
        public string ABC_CLASS_CODE
        {
            get { return this._ABC_CLASS_CODE; }
            set { this._ABC_CLASS_CODE = value; }
        }

        /// <summary>
        /// MIN_STK is saved as invariant text, so 10.5 is stored as "10.5". On read it is turned
        /// back into a decimal with Convert.ChangeType.
        /// </summary>
        [AttributeMapping(TableName = "PARTBLM", ColumnName = "MIN_STK")]
        public decimal MIN_STK
        {
            get { return this._MIN_STK; }
            set { this._MIN_STK = value; }
        }

        /// <summary>
        /// HAND_CODE uses the same column name as the only property of HANDTBMEntity.
        /// </summary>
        [AttributeMapping(TableName = "PARTBLM", ColumnName = "HAND_CODE")]
        public string HAND_CODE
        {
            get { return this._HAND_CODE; }
            set { this._HAND_CODE = value; }
        }

        /// <summary>
        /// An unset ZADD_DATE stays DateTime.MinValue and is saved as NULL. Reading NULL gives
        /// MinValue again, so the unset state survives a round trip.
        /// </summary>
        [AttributeMapping(TableName = "PARTBLM", ColumnName = "ZADD_DATE")]
        public DateTime ZADD_DATE
        {
            get { return this._ZADD_DATE; }
            set { this._ZADD_DATE = value; }
        }

        [AttributeMapping(TableName = "PARTBLM", ColumnName = "ZADD_USER")]
        public string ZADD_USER
        {
            get { return this._ZADD_USER; }
            set { this._ZADD_USER = value; }
        }

        /// <summary>
        /// ZCHG_DATE follows the same MinValue-to-NULL rule as ZADD_DATE.
        /// </summary>
        [AttributeMapping(TableName = "PARTBLM", ColumnName = "ZCHG_DATE")]
        public DateTime ZCHG_DATE
        {
            get { return this._ZCHG_DATE; }
            set { this._ZCHG_DATE = value; }
        }

        [AttributeMapping(TableName = "PARTBLM", ColumnName = "ZCHG_USER")]
        public string ZCHG_USER
        {
            get { return this._ZCHG_USER; }
            set { this._ZCHG_USER = value; }
        }

        /// <summary>
        /// ZSECURITY_CODE1 to ZSECURITY_CODE6 are the columns ZZDataPermission.Restrict compares
        /// against the user's SECURITY_CODE1 to SECURITY_CODE6. A row is reachable only when each
        /// of the user's non-empty codes equals the row's code in the same slot.
        /// </summary>
        [AttributeMapping(TableName = "PARTBLM", ColumnName = "ZSECURITY_CODE1")]
        public string ZSECURITY_CODE1
        {
            get { return this._ZSECURITY_CODE1; }
            set { this._ZSECURITY_CODE1 = value; }
        }

        [AttributeMapping(TableName = "PARTBLM", ColumnName = "ZSECURITY_CODE2")]
        public string ZSECURITY_CODE2
        {
            get { return this._ZSECURITY_CODE2; }
            set { this._ZSECURITY_CODE2 = value; }
        }

        [AttributeMapping(TableName = "PARTBLM", ColumnName = "ZSECURITY_CODE3")]
        public string ZSECURITY_CODE3
        {
            get { return this._ZSECURITY_CODE3; }
            set { this._ZSECURITY_CODE3 = value; }
        }

        [AttributeMapping(TableName = "PARTBLM", ColumnName = "ZSECURITY_CODE4")]
        public string ZSECURITY_CODE4
        {
            get { return this._ZSECURITY_CODE4; }
            set { this._ZSECURITY_CODE4 = value; }
        }

        [AttributeMapping(TableName = "PARTBLM", ColumnName = "ZSECURITY_CODE5")]
        public string ZSECURITY_CODE5
        {
            get { return this._ZSECURITY_CODE5; }
            set { this._ZSECURITY_CODE5 = value; }
        }

        [AttributeMapping(TableName = "PARTBLM", ColumnName = "ZSECURITY_CODE6")]
        public string ZSECURITY_CODE6
        {
            get { return this._ZSECURITY_CODE6; }
            set { this._ZSECURITY_CODE6 = value; }
        }

        /// <summary>
        /// ZSECURITY_RIGHT is an int, so a NULL in the row reads as 0.
        /// </summary>
        [AttributeMapping(TableName = "PARTBLM", ColumnName = "ZSECURITY_RIGHT")]
        public int ZSECURITY_RIGHT
        {
            get { return this._ZSECURITY_RIGHT; }
            set { this._ZSECURITY_RIGHT = value; }
        }
        //------------

        private string _ITEM_NO = "";
        /// <summary>
        /// The fields back the properties one to one. Strings start as "" and numbers as 0, which
        /// is what an INSERT writes when they are left unset.
        /// </summary>
        private string _ITEM_ABBR_NAME = "";
        private string _ITEM_NAME01 = "";
        private string _ITEM_NAME02 = "";
        private string _ITEM_ALIAS_NAME = "";
        private string _UOM_CODE = "";
        private string _PROJ_NO = "";
        private string _CLASS_CODE = "";
        private string _CAT_CODE = "";
        private string _ABC_CLASS_CODE = "";
        private decimal _MIN_STK = 0;
        private string _HAND_CODE = "";
        /// <summary>
        /// The two dates start at DateTime.MinValue, which ToColumn writes as NULL.
        /// </summary>
        private DateTime _ZADD_DATE;
        private string _ZADD_USER = "";
        private DateTime _ZCHG_DATE;
        private string _ZCHG_USER = "";
        private string _ZSECURITY_CODE1 = "";
        private string _ZSECURITY_CODE2 = "";
        private string _ZSECURITY_CODE3 = "";
        private string _ZSECURITY_CODE4 = "";
        private string _ZSECURITY_CODE5 = "";
        private string _ZSECURITY_CODE6 = "";
        private int _ZSECURITY_RIGHT = 0;
    }
}
