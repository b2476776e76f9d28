/*
 * A serializable record for one row of the PARTBLM table, used by the UID02167AUI action as the
 * entity it retrieves, adds, updates, deletes and hands back to its view. Each property carrying
 * an AttributeMapping attribute is tied to a PARTBLM column. The unmapped properties carry status,
 * activity, security and audit values alongside the row. The public Exceptions list is how a model
 * call reports failure: the action commits and adopts a returned entity only when that list is
 * empty. DATA_STATUS_CODE must read "Verified" before a retrieved entity replaces the one already
 * in the view.
 */
using System;
using System.Collections.Generic;

using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel
{
    /// <summary>
    /// The class is marked serializable, so all of its fields, including Exceptions and the Wxf
    /// instance, are part of its serialized form.
    /// </summary>
    [Serializable]
    public class UID02167AE : EntityObject
    {
        /// <summary>
        /// ITEM_NO is the row key: PK_DATA is built from it, and the PICKUP and ACTIVETAB events in
        /// the action set only this column before retrieval.
        /// </summary>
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
        /// MIN_STK is the only numeric mapped column, and it is the one mapped column not listed in
        /// the action's any-column lookup string.
        /// </summary>
        [AttributeMapping(TableName = "PARTBLM", ColumnName = "MIN_STK")]
        public decimal MIN_STK
        {
            get { return this._MIN_STK; }
            set { this._MIN_STK = value; }
        }

        [AttributeMapping(TableName = "PARTBLM", ColumnName = "HAND_CODE")]
        public string HAND_CODE
        {
            get { return this._HAND_CODE; }
            set { this._HAND_CODE = value; }
        }
        //------------

        private string _ITEM_NO = "";
        /// <summary>
        /// The backing fields start as empty strings and zero, so an unassigned property reads as
        /// blank rather than null.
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
        /// A model call fills this list, and the action tests its Count against zero to decide
        /// whether to commit; it starts empty, never null.
        /// </summary>
        public List<LogisticException> Exceptions = new List<LogisticException>();

        //attribute General

        private string _DATA_ATVT_CODE = "";

        public string DATA_ATVT_CODE
        {
            get { return _DATA_ATVT_CODE; }
            set { _DATA_ATVT_CODE = value; }
        }

        /// <summary>
        /// The default of "Unproven" means a fresh entity is not accepted by OnRetrieve, which
        /// adopts results only when this reads "Verified".
        /// </summary>
        private string _DATA_STATUS_CODE = "Unproven";

        public string DATA_STATUS_CODE
        {
            get { return _DATA_STATUS_CODE; }
            set { _DATA_STATUS_CODE = value; }
        }

        private string _ATVT_CODE = "";

        public string ATVT_CODE
        {
            get { return _ATVT_CODE; }
            set { _ATVT_CODE = value; }
        }

        private string _P_DATA = "";

        public string P_DATA
        {
            get { return _P_DATA; }
            set { _P_DATA = value; }
        }

        /// <summary>
        /// Wxf starts as a new instance, so reading it on a fresh entity does not return null.
        /// </summary>
        private Wxf _Wxf = new Wxf();

        public Wxf Wxf
        {
            get { return _Wxf; }
            set { _Wxf = value; }
        }

        /// <summary>
        /// Computed on every read from ITEM_NO and never stored: with ITEM_NO "A1" the string
        /// "ITEM_NO=A1" is passed to ZZGeneral.Base64Encoder; that key=value shape is what the
        /// action's PICKUP event splits with '=' after base64 decoding.
        /// </summary>
        public string PK_DATA
        {
            get { return ZZGeneral.Base64Encoder("ITEM_NO=" + ITEM_NO); }
        }

        private string _USECURITY_CODE1 = "";

        public string USECURITY_CODE1
        {
            get { return _USECURITY_CODE1; }
            set { _USECURITY_CODE1 = value; }
        }

        private string _USECURITY_CODE2 = "";

        public string USECURITY_CODE2
        {
            get { return _USECURITY_CODE2; }
            set { _USECURITY_CODE2 = value; }
        }

        private string _USECURITY_CODE3 = "";

        public string USECURITY_CODE3
        {
            get { return _USECURITY_CODE3; }
            set { _USECURITY_CODE3 = value; }
        }

        private string _USECURITY_CODE4 = "";

        public string USECURITY_CODE4
        {
            get { return _USECURITY_CODE4; }
            set { _USECURITY_CODE4 = value; }
        }

        private string _USECURITY_CODE5 = "";

        public string USECURITY_CODE5
        {
            get { return _USECURITY_CODE5; }
            set { _USECURITY_CODE5 = value; }
        }

        private string _USECURITY_CODE6 = "";

        public string USECURITY_CODE6
        {
            get { return _USECURITY_CODE6; }
            set { _USECURITY_CODE6 = value; }
        }

        /// <summary>
        /// The security right defaults to 50, not zero, when no value is assigned.
        /// </summary>
        private int _USECURITY_RIGHT = 50;

        public int USECURITY_RIGHT
        {
            get { return _USECURITY_RIGHT; }
            set { _USECURITY_RIGHT = value; }
        }

        /// <summary>
        /// The audit date and user fields are plain strings, empty until set, with no date type or
        /// format enforced here.
        /// </summary>
        private string _UZADD_DATE = "";

        /// <summary>
        /// Record Date
        /// </summary>
        public string UZADD_DATE
        {
            get { return _UZADD_DATE; }
            set { _UZADD_DATE = value; }
        }

        private string _UZADD_USER = "";

        /// <summary>
        /// Account Name
        /// </summary>
        public string UZADD_USER
        {
            get { return _UZADD_USER; }
            set { _UZADD_USER = value; }
        }

        private string _UZCHG_DATE = "";

        /// <summary>
        /// Change Date
        /// </summary>
        public string UZCHG_DATE
        {
            get { return _UZCHG_DATE; }
            set { _UZCHG_DATE = value; }
        }

        private string _UZCHG_USER = "";

        /// <summary>
        /// Modified By
        /// </summary>
        public string UZCHG_USER
        {
            get { return _UZCHG_USER; }
            set { _UZCHG_USER = value; }
        }
    }
}
