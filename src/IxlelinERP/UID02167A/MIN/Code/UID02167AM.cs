/*
 * Business logic for one maintenance screen over the PARTBLM item table: it checks, defaults,
 * searches, browses, adds, updates and deletes item records. Initialize must run after the
 * inherited Trans, ZZLiveBlock and ZZLOGON_ID are set, because it copies them into the helper
 * objects and loads the PARTBLM data access rights. Each public operation first checks the
 * screen's document right. It reports failures by adding LogisticException entries to the entity's
 * Exceptions and returning that entity. AddNew and Update both run Verify before writing, and
 * Retrieves and Search read through the permission helpers, so all data paths share the same
 * checks.
 */
#region using

using System;
using System.Collections.Generic;
using System.Data;
using Dot.StreamObject;
using Ixlelin.Entity;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

#endregion

namespace Ixlelin.UserPanel
{
	/// <summary>
	/// Trans, ZZLiveBlock and ZZLOGON_ID are used throughout without being declared in this class,
	/// so they come from BLogic and have to be populated before Initialize is called.
	/// </summary>
	public class UID02167AM : BLogic
	{
		#region init variables
		/// <summary>
		/// Tag passed to ZZTrace.Debug so that trace lines from this class can be told apart.
		/// </summary>
		private const string ZFILE_NAME = "UID02167AM";
		private const string IXLELIN_EDITION = "MIN";
		
		/// <summary>
		/// Scratch query fields reused by Verify, Update and Delete. Each method overwrites them
		/// before use, so no value carries over from one call to the next.
		/// </summary>
		private CriteriaRetrieve objRetrieveEntity;
		private List<EntityObject> objEntityContainer;
		private Condition objCondition;

		/// <summary>
		/// Supplies the field defaults that Default uses; the constructor keys it to this screen's
		/// code.
		/// </summary>
		private ZZDefault objDefault = new ZZDefault ();

		/// <summary>
		/// Row-level permission helper. Its TABLE_NAME decides which table's rules AccessCondition,
		/// UpdateCondition, DeleteCondition and DataAccessRight apply. It is PARTBLM except while
		/// Verify briefly switches it to HANDTBM.
		/// </summary>
		private ZZDataPermission _DataPermission = new ZZDataPermission();
		/// <summary>
		/// Screen-level permission helper, asked for the ACCESS, ADDNEW, UPDATE and DELETE rights
		/// on UID02167A.
		/// </summary>
		private ZZDocsPermission _DocsPermission = new ZZDocsPermission();        
		/// <summary>
		/// Reads per-user settings. Retrieves uses it for the ZZOrderByAsc sort direction.
		/// </summary>
		private ZZSetting _Setting = new ZZSetting();
        private XConvert _Convert = new XConvert();
		#endregion

		#region public UID02167AM function list
		public UID02167AM ()
		{
			// Sets the UID code in the constructor so that defaults are looked up for this screen
			// before any other call.
			objDefault.UID_CODE = "UID02167A";
		}
		
		/// <summary>
		/// Wires the shared transaction, live block and logon id into every helper. Call it once
		/// before any other method, or the helpers run without a transaction or user.
		/// </summary>
		public void Initialize ()
		{
			objDefault.ZZLiveBlock = this.ZZLiveBlock;
			objDefault.Trans = this.Trans;
			objDefault.ZZLOGON_ID = this.ZZLOGON_ID;
            
            this._Convert.ZZLiveBlock = this.ZZLiveBlock;
            this._Convert.Trans = this.Trans;
            
            this._DataPermission.ZZLiveBlock = this.ZZLiveBlock;
            this._DataPermission.Trans = this.Trans;
            this._DataPermission.TABLE_NAME = "PARTBLM";
            this._DataPermission.ZZLOGON_ID = this.ZZLOGON_ID;
            // TABLE_NAME must be set on the line above before this call, so that the rights loaded
            // here belong to PARTBLM.
            this._DataPermission.DataAccessRight();
            
            this._DocsPermission.ZZLiveBlock = this.ZZLiveBlock;
            this._DocsPermission.Trans = this.Trans;
            
            this._Setting.ZZLOGON_ID = this.ZZLOGON_ID;
            this._Setting.Trans = this.Trans;
		}

		public UID02167AE Verify (UID02167AE _Entity)
		{
            //add check
			_Entity.ITEM_NO = _Entity.ITEM_NO.Trim();
			// ITEM_NO is trimmed before the emptiness test, so a value of only spaces is reported
			// as DataMiss. A null ITEM_NO would throw on Trim before any check runs.
			if (Util.IsNullOrEmpty(_Entity.ITEM_NO))
			{
            	_Entity.Exceptions.Add(new LogisticException("ITEM_NO","DataMiss", "")); 
            }
            
            //Check unit number.
			if (Util.IsNullOrEmpty(_Entity.UOM_CODE))
			{
            	// The checks do not stop at the first failure; a missing ITEM_NO and a missing
            	// UOM_CODE both end up in Exceptions.
            	_Entity.Exceptions.Add(new LogisticException("UOM_CODE","DataMiss", ""));
			}

			// HAND_CODE is optional and is only checked against HANDTBM when it is filled in.
			if (!Util.IsNullOrEmpty (_Entity.HAND_CODE))
			{
                objRetrieveEntity = new CriteriaRetrieve(typeof(HANDTBMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("HAND_CODE", _Entity.HAND_CODE);
                // The permission helper is pointed at HANDTBM so the lookup obeys the handler
                // table's rules. It is set back to PARTBLM right after, so later Retrieves, Update
                // and Delete calls still filter on item rules.
                _DataPermission.TABLE_NAME = "HANDTBM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                _DataPermission.TABLE_NAME = "PARTBLM";
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("HAND_CODE", "DataNotFd", _Entity.HAND_CODE));
                }
                else
                {
                    HANDTBMEntity HANDTBMEntity = (HANDTBMEntity)objEntityContainer[0];
                    // A row that comes back without Verified set is treated the same as no row,
                    // and both add DataNotFd with the code that was entered.
                    if (HANDTBMEntity.Verified)
                    {
                    	// Copies the stored handler code back onto the entity, so what gets saved
                    	// is the value as held in HANDTBM.
                    	_Entity.HAND_CODE = HANDTBMEntity.HAND_CODE;

                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("HAND_CODE", "DataNotFd", _Entity.HAND_CODE));
                    }
                }
			}	

			return _Entity;
		}

		/// <summary>
		/// Verifies each entity in order and returns a new list of the same objects. An empty input
		/// gives an empty list.
		/// </summary>
		public List<UID02167AE> Verify (List<UID02167AE> _Entitys)
		{
			List<UID02167AE> _Results = new List<UID02167AE> ();
			foreach (UID02167AE _Entity in _Entitys)
			{
				_Results.Add (this.Verify (_Entity));
			}
			return _Results;
		}

		//預設值單元功能
		public UID02167AE Default (UID02167AE _Entity)
		{
			// Each field goes through objDefault.getDefault with its column name and its current
			// value, and the result is written back to that field. The twelve editable item fields
			// are handled; audit and security fields are not.
			_Entity.ITEM_NO = objDefault.getDefault ("ITEM_NO", _Entity.ITEM_NO);
			_Entity.ITEM_ABBR_NAME = objDefault.getDefault ("ITEM_ABBR_NAME", _Entity.ITEM_ABBR_NAME);
			_Entity.ITEM_NAME01 = objDefault.getDefault ("ITEM_NAME01", _Entity.ITEM_NAME01);
			_Entity.ITEM_NAME02 = objDefault.getDefault ("ITEM_NAME02", _Entity.ITEM_NAME02);
			_Entity.ITEM_ALIAS_NAME = objDefault.getDefault ("ITEM_ALIAS_NAME", _Entity.ITEM_ALIAS_NAME);
			_Entity.UOM_CODE = objDefault.getDefault ("UOM_CODE", _Entity.UOM_CODE);
			_Entity.PROJ_NO = objDefault.getDefault ("PROJ_NO", _Entity.PROJ_NO);
			_Entity.CLASS_CODE = objDefault.getDefault ("CLASS_CODE", _Entity.CLASS_CODE);
			_Entity.CAT_CODE = objDefault.getDefault ("CAT_CODE", _Entity.CAT_CODE);
			_Entity.ABC_CLASS_CODE = objDefault.getDefault ("ABC_CLASS_CODE", _Entity.ABC_CLASS_CODE);
			_Entity.MIN_STK = objDefault.getDefault ("MIN_STK", _Entity.MIN_STK);
			_Entity.HAND_CODE = objDefault.getDefault ("HAND_CODE", _Entity.HAND_CODE);

			return _Entity;
		}
		
		//預設值功能
		public List<UID02167AE> Default (List<UID02167AE> _Entitys)
		{
			// List form of Default. It handles entities in order and returns them in a new list.
			List<UID02167AE> _Results = new List<UID02167AE>();
			foreach (UID02167AE _Entity in _Entitys)
			{
				_Results.Add (this.Default (_Entity));
			}
			return _Results;
		}
		//Search原件功能
		public UID02167AE Search (XEventArgs objEventArgs, UID02167AE _Entity)         {
		                // Without the ACCESS right the entity comes back with NotAccessRight and
		                // no Wxf grid attached.
		                if (!_DocsPermission.AccessRight("UID02167A", ZZLOGON_ID, "ACCESS"))             {
		                    _Entity.Exceptions.Add(new LogisticException("UID02167A", "NotAccessRight", ""));
		                    return _Entity;
		                }
		                
		                ZZSQLStatement cZZSQLStatement = new ZZSQLStatement();
		                cZZSQLStatement.Trans = this.Trans;
		                cZZSQLStatement.UID_CODE = "UID02167A";
		                cZZSQLStatement.ZZLiveBlock = this.ZZLiveBlock;
		                // Asks for one row more than the caller's Top; for example, Top 20 lets
		                // the query return up to 21 rows.
		                cZZSQLStatement.Restrict = objEventArgs.Top + 1;
		                // Builds the base query QID02167A for this screen into oZZQLite. The three
		                // where clauses below are added to it before Make produces the final SQL.
		                cZZSQLStatement.Process("QID02167A");
		                ZZQLite _ZZQLite = cZZSQLStatement.oZZQLite;
		                // Adds up to three column/value filter pairs from the event data keys
		                // T1/V1, T2/V2 and T3/V3.
		                _ZZQLite.AddXWhereClause("", objEventArgs.Data["T1"], objEventArgs.Data["V1"]);
		                _ZZQLite.AddXWhereClause("", objEventArgs.Data["T2"], objEventArgs.Data["V2"]);
		                _ZZQLite.AddXWhereClause("", objEventArgs.Data["T3"], objEventArgs.Data["V3"]);
		                _ZZQLite.Make();
		                QueryRows _QueryRows = new QueryRows(Trans);
		        		_QueryRows.CommandText = _ZZQLite.SQLStatement;
		                _QueryRows.Top = cZZSQLStatement.Restrict;
		        		_QueryRows.Open();
		                Wxf _Wxf = new Wxf();
		                _Wxf.XDeclareStart();
		                ZZCOLUMN _ZZCOLUMN = new ZZCOLUMN();
			           _ZZCOLUMN.Trans =  Trans;
		                // Declares grid columns in AttributeMappings order. Row values are later
		                // read by position j, so this order has to match the query's column order.
		                foreach (AttributeMapping cAttributeMapping in _ZZQLite.AttributeMappings)         {
			                _Wxf.XDeclare (cAttributeMapping);
		                }
		                _Wxf.XDeclareFinal();         
			            string _PK_DATA;
		                Object _Value;
			            int j;
			           
		                // The loop's increment part runs after the body: it stores the row key
		                // built for this row, commits the grid row, then advances the cursor. The
		                // key is therefore saved before the next row resets it.
		                for (; !_QueryRows.EOF; _Wxf.PK_DATA = _PK_DATA, _Wxf.Update(), _QueryRows.MoveNext())         {
		                	_PK_DATA = "";
		                    _Wxf.AddNew();
			              j = 0;

		                    foreach (AttributeMapping cAttributeMapping in _ZZQLite.AttributeMappings)
		                    {
		                         _Value = _QueryRows[j];
		                         _Wxf[cAttributeMapping.Name] = _Value;
		
                                // Loads metadata for the column's table and column into _ZZCOLUMN,
                                // so PK_COLUMN_BIT tells whether this column is part of the
                                // primary key.
                                _ZZCOLUMN.getDefault(cAttributeMapping.TableName,cAttributeMapping.ColumnName);
                                
                                if (_ZZCOLUMN.PK_COLUMN_BIT)
		                        {					
                                    // Key pieces are joined with '|'. For key columns A with value
                                    // 1 and B with value x, PK_DATA becomes Base64("A=1") + "|" +
                                    // Base64("B=x").
                                    if (_PK_DATA != "")
							               {
								               _PK_DATA = _PK_DATA + "|";
							               }
                                      _PK_DATA = _PK_DATA + ZZGeneral.Base64Encoder(cAttributeMapping.ColumnName + "=" + _Value);
		                        }
		                        
		                      j++;
		                    }
		                }
		                _QueryRows.Close();
		                
		                // The filled grid is returned on the entity; the entity's own fields are
		                // left untouched.
		                _Entity.Wxf = _Wxf;
		                
		        return _Entity;
		            
		}
		 //Retrieve原件功能
		 public UID02167AE Retrieves (XEventArgs objEventArgs, UID02167AE _Entity)        
		 {
		        // Browses PARTBLM one record at a time. UDEF_CODE picks the condition and sort
		        // order, and only the first row returned is copied onto the entity.
		        if (!_DocsPermission.AccessRight("UID02167A", ZZLOGON_ID, "ACCESS"))
		            {
		                _Entity.Exceptions.Add(new LogisticException("UID02167A", "NotAccessRight", ""));
                        return _Entity;        
		            }                   
                    CriteriaRetrieve _CriteriaRetrieve = new CriteriaRetrieve(typeof(PARTBLMEntity));
		            _CriteriaRetrieve.Top = objEventArgs.Top;
		            objCondition = _CriteriaRetrieve.NewCondition();
                    // The sort direction comes from the user setting ZZOrderByAsc, and every
                    // navigation case flips its comparison and ordering to match it.
                    bool OrderByAsc = _Setting.getBoolean("ZZOrderByAsc", "YES");
		            switch (objEventArgs.UDEF_CODE)
		            {
		                case "FIRST":
                            _CriteriaRetrieve.OrderBy("ITEM_NO", OrderByAsc);
		                    break;
		                // LAST reuses the FIRST logic with the order reversed, so the first row
		                // returned is the final item in the user's direction.
		                case "LAST":
                            _CriteriaRetrieve.OrderBy("ITEM_NO", !OrderByAsc);
		                    break;
		                case "NEXT":
		                    // When P_DATA is set it becomes the anchor in place of ITEM_NO.
		                    // Example, ascending with P_DATA empty and ITEM_NO "A100": the query
		                    // is ITEM_NO > "A100", sorted ascending, and its first row is the next
		                    // item.
		                    if (_Entity.P_DATA =="")
		                    {
		                        if (OrderByAsc)
		                        {
                                    objCondition.GreaterThan("ITEM_NO", _Entity.ITEM_NO);
		                        }
		                        else
		                        {
                                    objCondition.LessThan("ITEM_NO", _Entity.ITEM_NO); 	
		                        }
		                    }
		                    else
		                    {
                               if (OrderByAsc)
                               {
                                    objCondition.GreaterThan("ITEM_NO", _Entity.P_DATA);
                               }
                               else
                               {
                                    objCondition.LessThan("ITEM_NO", _Entity.P_DATA);
                               }
		                    }
                            _CriteriaRetrieve.OrderBy("ITEM_NO", OrderByAsc);
		                    break;
		                // PREV uses the opposite comparison and the reversed sort, so the first
		                // row returned is the item right before the current one.
		                case "PREV":
		                    if (OrderByAsc)
		                    {
                                objCondition.LessThan("ITEM_NO", _Entity.ITEM_NO);
		                    }
		                    else
		                    {
                                objCondition.GreaterThan("ITEM_NO", _Entity.ITEM_NO);  	
		                    }
                            _CriteriaRetrieve.OrderBy("ITEM_NO", !OrderByAsc);		                                      
		                    break;
		                // CANCEL adds no condition and returns the first item in sort order. If
		                // the table is empty, the entity is only marked Verified further down.
		                case "CANCEL":
                            _CriteriaRetrieve.OrderBy("ITEM_NO", OrderByAsc);
		                    break;
		                case "LOOKUP":
		                    ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_COLUMN_NAME...[" + objEventArgs.Data["LOOKUP_COLUMN_NAME"]);
		                    ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_DATA...[" + objEventArgs.Data["LOOKUP_DATA"]);		                    
		                    string LOOKUP_COLUMN_NAME = objEventArgs.Data["LOOKUP_COLUMN_NAME"];
		                    string LOOKUP_DATA = objEventArgs.Data["LOOKUP_DATA"];
		                    // A ';' is appended before splitting. For example,
		                    // "ITEM_NO;ITEM_NAME01" splits into "ITEM_NO", "ITEM_NAME01" and "",
		                    // and the loop visits all three entries.
		                    LOOKUP_COLUMN_NAME = LOOKUP_COLUMN_NAME + ";";
		                  	string[] LOOKUP_COLUMN = LOOKUP_COLUMN_NAME.Split(';');

		                    for (int i = 0; i < LOOKUP_COLUMN.Length; i++)
		                    {
		                           string LOOKUP_COLUMN_ITEM = LOOKUP_COLUMN[i];
		                              // When the event data holds more than one entry, each
		                              // column's expression goes into its own nested condition.
		                              // Otherwise it is added directly to the main condition.
		                              if (objEventArgs.Data.Count > 1)
		                              {
                                            Condition OrCondition = objCondition.NewCondition();
		                                    OrCondition.Expression(LOOKUP_COLUMN_ITEM,LOOKUP_DATA);
		                              }
		                              else
		                              {
		                                    objCondition.Expression(LOOKUP_COLUMN_ITEM,LOOKUP_DATA);
		                              }
		                    }
                            _CriteriaRetrieve.OrderBy("ITEM_NO", OrderByAsc);		                    
		                    break;
		                case "ACTIVETAB":
		                    // With an ITEM_NO it loads that exact item; with an empty ITEM_NO it
		                    // takes the first item in sort order.
		                    if (_Entity.ITEM_NO !="") 
		                    {
		                        objCondition.Equals("ITEM_NO",_Entity.ITEM_NO); 	
		                    }
                            _CriteriaRetrieve.OrderBy("ITEM_NO", OrderByAsc);		                    
		                    break;
		                default:
		                    if (_Entity.ITEM_NO !="")
		                    {
		                        objCondition.Equals("ITEM_NO",_Entity.ITEM_NO);
		                    }
                            _CriteriaRetrieve.OrderBy("ITEM_NO", OrderByAsc);		                    
		                    break;
		            }
		            // Row-level rules are added after the switch, so they apply to every
		            // navigation mode, LOOKUP included.
		            _DataPermission.AccessCondition(objCondition);
                    List<PARTBLMEntity> _PARTBLMEntitys = Trans.RetrieveEntitys<PARTBLMEntity>(_CriteriaRetrieve);
		            ZZTrace.Debug(ZFILE_NAME, "...123456...["+ _PARTBLMEntitys.Count);
		            // Empty results map to a code per mode: NEXT gives DataEOF, PREV gives
		            // DataBOF, FIRST and LAST give DataBlank. The other modes return with no
		            // exception added.
		            if (_PARTBLMEntitys.Count == 0 && objEventArgs.UDEF_CODE == "NEXT")
		            {
		                _Entity.Exceptions.Add(new LogisticException ("ITEM_NO", "DataEOF", "DataEOF"));
		                return _Entity;
		            }
		            if (_PARTBLMEntitys.Count == 0 && objEventArgs.UDEF_CODE == "PREV")
		            {
		                _Entity.Exceptions.Add(new LogisticException ("ITEM_NO", "DataBOF","DataBOF"));                    
		                return _Entity;
		            }
		            if (_PARTBLMEntitys.Count == 0 && (objEventArgs.UDEF_CODE == "FIRST" || objEventArgs.UDEF_CODE == "LAST"))
		            {
		                _Entity.Exceptions.Add(new LogisticException ("ITEM_NO", "DataBlank","DataBlank"));
		                return _Entity;
		            }
		            if (_PARTBLMEntitys.Count == 0)
		            {
		                if (objEventArgs.UDEF_CODE == "CANCEL")
		                {
		                    _Entity.DATA_STATUS_CODE = "Verified";
		                }
		            }
		            else
		            {
		                // Only the first row is used; Top and the ordering chosen above decide
		                // which row that is.
		                PARTBLMEntity PARTBLMEntity = _PARTBLMEntitys[0];
		                
		                ZZTrace.IXLELIN_DEBUG_LOG = true;
		                
		                _Entity.ITEM_NO = PARTBLMEntity.ITEM_NO;
						_Entity.ITEM_ABBR_NAME = PARTBLMEntity.ITEM_ABBR_NAME;
						_Entity.ITEM_NAME01 = PARTBLMEntity.ITEM_NAME01;
						_Entity.ITEM_NAME02 = PARTBLMEntity.ITEM_NAME02;
						_Entity.ITEM_ALIAS_NAME = PARTBLMEntity.ITEM_ALIAS_NAME;
						_Entity.UOM_CODE = PARTBLMEntity.UOM_CODE;
						_Entity.PROJ_NO = PARTBLMEntity.PROJ_NO;
						_Entity.CLASS_CODE = PARTBLMEntity.CLASS_CODE;
					
						_Entity.CAT_CODE = PARTBLMEntity.CAT_CODE;
						_Entity.ABC_CLASS_CODE = PARTBLMEntity.ABC_CLASS_CODE;
                        _Entity.MIN_STK = PARTBLMEntity.MIN_STK;      
						_Entity.HAND_CODE = PARTBLMEntity.HAND_CODE;
						
		                // Audit dates are turned into strings through _Convert. Audit users and
		                // the six security codes are copied as they are, for display on the
		                // entity.
		                _Entity.UZADD_DATE = _Convert.ToDateTimeString(PARTBLMEntity.ZADD_DATE);
		                _Entity.UZADD_USER = PARTBLMEntity.ZADD_USER;
		                _Entity.UZCHG_DATE = _Convert.ToDateTimeString(PARTBLMEntity.ZCHG_DATE);
		                _Entity.UZCHG_USER = PARTBLMEntity.ZCHG_USER;
		                _Entity.USECURITY_CODE1 = PARTBLMEntity.ZSECURITY_CODE1;
		                _Entity.USECURITY_CODE2 = PARTBLMEntity.ZSECURITY_CODE2;
		                _Entity.USECURITY_CODE3 = PARTBLMEntity.ZSECURITY_CODE3;
		                _Entity.USECURITY_CODE4 = PARTBLMEntity.ZSECURITY_CODE4;
		                _Entity.USECURITY_CODE5 = PARTBLMEntity.ZSECURITY_CODE5;
		                _Entity.USECURITY_CODE6 = PARTBLMEntity.ZSECURITY_CODE6;
		                _Entity.DATA_STATUS_CODE = "Verified";
		            }
		            
		            return _Entity;
		                  
		   }
			//Add new原件功能
			public UID02167AE AddNew (UID02167AE _Entity)

			{
			    // Creation steps in order: check the right, verify, refuse a duplicate key, stamp
			    // audit and security values, copy the fields, save. A failure at any step returns
			    // before the save.
			    if (!_DocsPermission.AccessRight("UID02167A", ZZLOGON_ID, "ADDNEW"))
			    {
			        _Entity.Exceptions.Add(new LogisticException("UID02167A", "NotAddnewRight", ""));
			        return _Entity;
			    }
			
				_Entity.ATVT_CODE = "ADDNEW";
			    
			    _Entity = this.Verify(_Entity);
			    
			    // Any exception stops the add, including ones already on the entity before this
			    // call.
			    if (_Entity.Exceptions.Count > 0)
			    {
			        return _Entity;
			    }
			
			    PARTBLMEntity PARTBLMEntity = new PARTBLMEntity ();
			    ZZHDKeyLib cZZHDKeyLib = new ZZHDKeyLib();
			    cZZHDKeyLib.Trans = Trans;
			    PARTBLMEntity.ITEM_NO = _Entity.ITEM_NO;

			    // Loads by primary key into the new object; if Verified comes back set, a row with
			    // this ITEM_NO already exists and DataExist is returned.
			    Trans.RetrieveEntity (PARTBLMEntity);
			    if (PARTBLMEntity.Verified)
			    {
			        _Entity.Exceptions.Add(new LogisticException ("ITEM_NO","DataExist", _Entity.ITEM_NO));
			        return _Entity;
			    }
				PARTBLMEntity.ZADD_DATE = System.DateTime.Now;
			    PARTBLMEntity.ZADD_USER = ZZLOGON_ID;


                // Reloads the PARTBLM rights so that ACCESS_AUTH holds the current user's security
                // codes and SECURITY_RIGHT, which are stamped on the new row.
                this._DataPermission.TABLE_NAME = "PARTBLM";
                this._DataPermission.DataAccessRight();
			   

                PARTBLMEntity.ZSECURITY_CODE1 = this._DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
                PARTBLMEntity.ZSECURITY_CODE2 = this._DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
                PARTBLMEntity.ZSECURITY_CODE3 = this._DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
                PARTBLMEntity.ZSECURITY_CODE4 = this._DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
                PARTBLMEntity.ZSECURITY_CODE5 = this._DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
                PARTBLMEntity.ZSECURITY_CODE6 = this._DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
                PARTBLMEntity.ZSECURITY_RIGHT = this._DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");

                // ZCHG_DATE and ZCHG_USER are not set during an add, so the change stamp copied
                // back here is whatever the new object holds.
                _Entity.UZADD_DATE = _Convert.ToDateTimeString(PARTBLMEntity.ZADD_DATE);
                _Entity.UZADD_USER = PARTBLMEntity.ZADD_USER;
                _Entity.UZCHG_DATE = _Convert.ToDateTimeString(PARTBLMEntity.ZCHG_DATE);
                _Entity.UZCHG_USER = PARTBLMEntity.ZCHG_USER;
                _Entity.USECURITY_CODE1 = PARTBLMEntity.ZSECURITY_CODE1;
                _Entity.USECURITY_CODE2 = PARTBLMEntity.ZSECURITY_CODE2;
                _Entity.USECURITY_CODE3 = PARTBLMEntity.ZSECURITY_CODE3;
                _Entity.USECURITY_CODE4 = PARTBLMEntity.ZSECURITY_CODE4;
                _Entity.USECURITY_CODE5 = PARTBLMEntity.ZSECURITY_CODE5;
                _Entity.USECURITY_CODE6 = PARTBLMEntity.ZSECURITY_CODE6;
			
					PARTBLMEntity.ITEM_NO = _Entity.ITEM_NO;
					PARTBLMEntity.ITEM_ABBR_NAME = _Entity.ITEM_ABBR_NAME;
					PARTBLMEntity.ITEM_NAME01 = _Entity.ITEM_NAME01;
					PARTBLMEntity.ITEM_NAME02 = _Entity.ITEM_NAME02;
					PARTBLMEntity.ITEM_ALIAS_NAME = _Entity.ITEM_ALIAS_NAME;
					PARTBLMEntity.UOM_CODE = _Entity.UOM_CODE;
					PARTBLMEntity.PROJ_NO = _Entity.PROJ_NO;
					PARTBLMEntity.CLASS_CODE = _Entity.CLASS_CODE;
					PARTBLMEntity.CAT_CODE = _Entity.CAT_CODE;
					PARTBLMEntity.ABC_CLASS_CODE = _Entity.ABC_CLASS_CODE;
					PARTBLMEntity.MIN_STK = _Entity.MIN_STK;
					PARTBLMEntity.HAND_CODE = _Entity.HAND_CODE;
			
			    // The row is written only after every field, audit value and security value is
			    // set; after that the entity is marked Verified.
			    Trans.SaveChanges (PARTBLMEntity);   
			
			    _Entity.DATA_STATUS_CODE = "Verified";
			    
			    return _Entity;
			}
			//Update原件功能
			public UID02167AE Update (UID02167AE _Entity)
			{
			    // Update reloads the stored row and overwrites the editable fields. It only
			    // changes rows the user's data rights allow.
			    if (!_DocsPermission.AccessRight("UID02167A", ZZLOGON_ID, "UPDATE"))
			    {
			        _Entity.Exceptions.Add(new LogisticException("UID02167A", "NotUpdateRight", ""));
			        return _Entity;
			    }
			
			    _Entity.ATVT_CODE = "UPDATE";
			    // This check runs on the untrimmed value; Verify trims and checks again.
			    if (_Entity.ITEM_NO == "")
			    {
			        _Entity.Exceptions.Add(new LogisticException ("ITEM_NO","DataMiss", ""));
			    }   
			    
			    _Entity = this.Verify(_Entity);
			    
			    if (_Entity.Exceptions.Count > 0)
			    {
			        return _Entity;
			    }
			    
			    objRetrieveEntity = new CriteriaRetrieve (typeof(PARTBLMEntity));
			    objCondition = objRetrieveEntity.NewCondition();
			
			    objCondition.Equals("ITEM_NO",_Entity.ITEM_NO);
			
				// Restricts the lookup to rows the user may update, so a row outside those rights
				// is reported as DataNotFd, the same as a missing one.
				_DataPermission.UpdateCondition(objCondition);
			    
			    // Both a null result and an unverified row lead to DataNotFd, and nothing is saved
			    // in either case.
			    EntityObject _EntityObject = Trans.RetrieveEntity (objRetrieveEntity);
			    if (_EntityObject != null)
			    {
			        PARTBLMEntity PARTBLMEntity = (PARTBLMEntity) _EntityObject;
			        if (PARTBLMEntity.Verified)
			        {
						PARTBLMEntity.ZCHG_DATE = System.DateTime.Now;
					    PARTBLMEntity.ZCHG_USER = ZZLOGON_ID;
			        
						// ITEM_NO is the lookup key, so assigning it leaves the key as it was; an
						// item cannot be renamed through Update.
						PARTBLMEntity.ITEM_NO = _Entity.ITEM_NO;
						PARTBLMEntity.ITEM_ABBR_NAME = _Entity.ITEM_ABBR_NAME;
						PARTBLMEntity.ITEM_NAME01 = _Entity.ITEM_NAME01;
						PARTBLMEntity.ITEM_NAME02 = _Entity.ITEM_NAME02;
						PARTBLMEntity.ITEM_ALIAS_NAME = _Entity.ITEM_ALIAS_NAME;
						PARTBLMEntity.UOM_CODE = _Entity.UOM_CODE;
						PARTBLMEntity.PROJ_NO = _Entity.PROJ_NO;
						PARTBLMEntity.CLASS_CODE = _Entity.CLASS_CODE;
						PARTBLMEntity.CAT_CODE = _Entity.CAT_CODE;
						PARTBLMEntity.ABC_CLASS_CODE = _Entity.ABC_CLASS_CODE;
						PARTBLMEntity.MIN_STK = _Entity.MIN_STK;
						PARTBLMEntity.HAND_CODE = _Entity.HAND_CODE;
			
			            Trans.SaveChanges (PARTBLMEntity);
			            
                        // Audit and security values are copied back after the save, so the caller
                        // sees the new change date and user.
                        _Entity.UZADD_DATE = _Convert.ToDateTimeString(PARTBLMEntity.ZADD_DATE);
                        _Entity.UZADD_USER = PARTBLMEntity.ZADD_USER;
                        _Entity.UZCHG_DATE = _Convert.ToDateTimeString(PARTBLMEntity.ZCHG_DATE);
                        _Entity.UZCHG_USER = PARTBLMEntity.ZCHG_USER;
                        _Entity.USECURITY_CODE1 = PARTBLMEntity.ZSECURITY_CODE1;
                        _Entity.USECURITY_CODE2 = PARTBLMEntity.ZSECURITY_CODE2;
                        _Entity.USECURITY_CODE3 = PARTBLMEntity.ZSECURITY_CODE3;
                        _Entity.USECURITY_CODE4 = PARTBLMEntity.ZSECURITY_CODE4;
                        _Entity.USECURITY_CODE5 = PARTBLMEntity.ZSECURITY_CODE5;
                        _Entity.USECURITY_CODE6 = PARTBLMEntity.ZSECURITY_CODE6;
                        
			            
			            _Entity.DATA_STATUS_CODE = "Verified";
			            
			        }
			        else
			        {
			            _Entity.Exceptions.Add(new LogisticException ("ITEM_NO","DataNotFd", ""));
			    	}
			    }
			    else
			    {
			         _Entity.Exceptions.Add(new LogisticException ("ITEM_NO","DataNotFd", ""));
			    }
			    return _Entity;       
			}
			
			//Delete原件功能
			public UID02167AE Delete (UID02167AE _Entity)
			{
			    // Delete does not run Verify. It only needs a non-empty ITEM_NO and a row the
			    // user's delete rights allow.
			    if (!_DocsPermission.AccessRight("UID02167A", ZZLOGON_ID, "DELETE"))
			    {
			        _Entity.Exceptions.Add(new LogisticException("UID02167A", "NotDeleteRight", ""));
			        return _Entity;
			    }
			
				_Entity.ATVT_CODE = "DELETE";
			    if (_Entity.ITEM_NO == "")
			    {
			        _Entity.Exceptions.Add(new LogisticException ("ITEM_NO","DataMiss", ""));
			        return _Entity;
			    }   
			    objRetrieveEntity = new CriteriaRetrieve (typeof(PARTBLMEntity));
			    objCondition = objRetrieveEntity.NewCondition();
			
			    objCondition.Equals("ITEM_NO",_Entity.ITEM_NO);
			
			    // Adds the user's delete restrictions, so rows outside them are reported as
			    // DataNotFd and are not removed.
			    _DataPermission.DeleteCondition(objCondition);
			
			    EntityObject _EntityObject = Trans.RetrieveEntity (objRetrieveEntity);
			    if (_EntityObject != null)
			    {
			        if (_EntityObject.Verified)
			        {
			            // A successful delete leaves the entity with no new exception, and its
			            // DATA_STATUS_CODE is not changed.
			            Trans.DeleteEntity (_EntityObject);
			        }
			        else
			        {
			            _Entity.Exceptions.Add(new LogisticException ("ITEM_NO","DataNotFd", ""));
			            return _Entity;
			        }
			    }
			    else
			    {
			         _Entity.Exceptions.Add(new LogisticException ("ITEM_NO","DataNotFd", ""));
			    }
			    
			    return _Entity;      
			}		
		
		//UserDefine原件功能    
		public UID02167AE UserDefine (XEventArgs cMethod, UID02167AE _Entity)
		{
			// Hook for screen-specific actions; it returns the entity unchanged.
			return _Entity;
 		}
		
		#endregion
	}
}
