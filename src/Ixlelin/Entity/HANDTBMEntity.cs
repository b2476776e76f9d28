/*
 * Maps the HAND_CODE column of table HANDTBM onto one string property, so StreamContext can read,
 * save and delete it. The backing field starts as "".
 */
using System;

using Dot.StreamObject;

namespace Ixlelin.Entity
{
    /// <summary>
    /// 倉庫 (the warehouses)
    /// </summary>
    [Serializable]
    public class HANDTBMEntity : EntityObject
    {
        [AttributeMapping(TableName = "HANDTBM", ColumnName = "HAND_CODE")]
        public string HAND_CODE
        {
            get { return this._HAND_CODE; }
            set { this._HAND_CODE = value; }
        }
        //------------

        private string _HAND_CODE = "";
    }
}
