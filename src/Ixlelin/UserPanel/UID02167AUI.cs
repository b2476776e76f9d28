/*
 * A page action that connects a UID02167AV view to a UID02167AM model for PARTBLM records. OnInit
 * must run first: it initialises the view and copies the database name, event arguments, view
 * status and logon id that later steps read. Process then opens a writable StreamContext in the
 * shared Trans, hands it to the model and calls base.Process; the handlers commit that Trans only
 * when the model returns an empty Exceptions list. Any exception rolls Trans back, and it is
 * closed in every case. Render pulls values back out of the view and draws it.
 */
using System;
using System.Web;
using System.Web.UI;

using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Application;
using Ixlelin.Framework.Aspx;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel
{
	public class UID02167AUI : BaseAction
	{
		/// <summary>
		/// This tag is passed to every ZZTrace call made in this class.
		/// </summary>
		private const string ZFILE_NAME = "UID02167AC";
		private const string IXLELIN_EDITION = "MIN";

		/// <summary>
		/// One instance is shared by OnRetrieve and OnUserDef, so values written into it by an
		/// earlier call on the same action remain set.
		/// </summary>
		private XEventArgs _XEventArgs = new XEventArgs();
		private UID02167AM _UID02167AM = new UID02167AM();

		private WebLookup objWebLookup = new WebLookup();
		private WebOption objWebOption = new WebOption();
		private WebCellsPanel oWebWxfPanel = new WebCellsPanel();
		private ZZCaptions _Captions = new ZZCaptions();

		
		private UID02167AV _UID02167AV = new UID02167AV();

		public UID02167AUI(){}

		/// <summary>
		/// Prepares _XEventArgs and the entity according to cDefined_Code, calls the model's
		/// Retrieves, and replaces the view's entity only when the result reads "Verified". Any
		/// other code, such as "NEXT" from OnDelete, skips all three branches and retrieves using
		/// the view's current entity.
		/// </summary>
		public override void OnRetrieve(string cDefined_Code)
		{
			_XEventArgs.UDEF_CODE = cDefined_Code;

			UID02167AE oEntity = _UID02167AV.Entity;

			string parData = "";
			Spliter _Spliter;

			#region On Lookup
			if (cDefined_Code == "LOOKUP") {
				// An empty ZZWebOption means the lookup is made on the ITEM_NO column.
				if (_UID02167AV.ZZWebOption != "")
				{
					// A named column is passed through unchanged; the marker "ZZLOOKUP_ANY_COLUMN"
					// is expanded below into a column list.
					if (_UID02167AV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN")
					{
						_XEventArgs.Data["LOOKUP_DATA"] = _UID02167AV.ZZLookup;
						_XEventArgs.Data["LOOKUP_COLUMN_NAME"] = _UID02167AV.ZZWebOption;

						// Saving the lookup text and column in ZZPanels lets the ACTIVETAB branch
						// restore them later.
						_UID02167AV.ZZPanels["UID02167A", "lookup"] = _UID02167AV.ZZLookup;
						_UID02167AV.ZZPanels["UID02167A", "column"] = _UID02167AV.ZZWebOption;
					}
					else
					{
						parData = "";

						// Each entry adds a leading ';', so the result starts
						// ";PARTBLM.ITEM_NO;PARTBLM.ITEM_ABBR_NAME;..." with no trailing
						// separator.
						parData += ";PARTBLM.ITEM_NO";
						parData += ";PARTBLM.ITEM_ABBR_NAME";
						parData += ";PARTBLM.ITEM_NAME01";
						parData += ";PARTBLM.ITEM_NAME02";
						parData += ";PARTBLM.ITEM_ALIAS_NAME";
						parData += ";PARTBLM.UOM_CODE";
						parData += ";PARTBLM.PROJ_NO";
						parData += ";PARTBLM.CLASS_CODE";
						parData += ";PARTBLM.CAT_CODE";
						parData += ";PARTBLM.ABC_CLASS_CODE";
						parData += ";PARTBLM.HAND_CODE";


						_XEventArgs.Data["LOOKUP_DATA"] = _UID02167AV.ZZLookup;
						_XEventArgs.Data["LOOKUP_COLUMN_NAME"] = parData;

						_UID02167AV.ZZPanels["UID02167A", "lookup"] = _UID02167AV.ZZLookup;
						// The panel stores the marker, not the expanded list, so ACTIVETAB
						// restores the marker into ZZWebOption and the next lookup rebuilds the
						// list.
						_UID02167AV.ZZPanels["UID02167A", "column"] = "ZZLOOKUP_ANY_COLUMN";
					}
				}
				else
				{
					_XEventArgs.Data["LOOKUP_DATA"] = _UID02167AV.ZZLookup;
					_XEventArgs.Data["LOOKUP_COLUMN_NAME"] = "ITEM_NO";

					_UID02167AV.ZZPanels["UID02167A", "lookup"] = _UID02167AV.ZZLookup;

					_UID02167AV.ZZPanels["UID02167A", "column"] = _UID02167AV.ZZLookup;
				}
			}
			#endregion

			#region On Pickup
			else if (cDefined_Code == "PICKUP") {
				// ZZEventOpts is read as '|'-separated pairs with '=' between key and value,
				// base64-decoded; only the ITEM_NO value is used, e.g. "ITEM_NO=A1" sets ITEM_NO
				// to "A1".
				_Spliter = new Spliter(_UID02167AV.ZZEventOpts);
				_Spliter.Separator = '|';
				_Spliter.Separatorb = '=';
				_Spliter.DecodeBase64 = true;
				_Spliter.Split();

				oEntity.ITEM_NO = _Spliter["ITEM_NO"];
			}
			#endregion

			#region On ActiveTab
			else if (cDefined_Code == "ACTIVETAB") {
				// Restores the lookup, column and stage saved in the panel store, plus the key
				// under "XITEM_NO", before retrieving.
				_UID02167AV.ZZLookup = _UID02167AV.ZZPanels["UID02167A", "lookup"];
				_UID02167AV.ZZWebOption = _UID02167AV.ZZPanels["UID02167A", "column"];
				_UID02167AV.ZZEventStage = _UID02167AV.ZZPanels["UID02167A", "stage"];

				oWebWxfPanel.VIEW_STATUS = _UID02167AV.ZZPanels.getVContexts("UID02167A", "view_status");

				oEntity.ITEM_NO = _UID02167AV.ZZPanels["UID02167A", "XITEM_NO"];
			}
			#endregion

			ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE1 ");
			
			UID02167AE retrieved = _UID02167AM.Retrieves(_XEventArgs, oEntity);

			ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + retrieved.DATA_STATUS_CODE);

			foreach (LogisticException e in retrieved.Exceptions)
			{
				ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + e.Name + " - " + e.Logistic + " - " + e.Refx);
			}

			ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + retrieved.Exceptions.Count);
			
			ZZTrace.Debug(ZFILE_NAME, retrieved.ITEM_NO);

			#region Evaluate Retrieved Value
			// When the status is anything other than "Verified", the view keeps its previous
			// entity and view status codes, but its exceptions are still replaced below.
			if (cDefined_Code == "LOOKUP") 
			{
				if (retrieved.DATA_STATUS_CODE == "Verified")
				{
					_UID02167AV.Entity = retrieved;

					_UID02167AV.ZZVIEW_STATUS_CODE = _UID02167AV.ZZEventStatus;
					_UID02167AV.ZZVIEW_STAGEU_CODE = _UID02167AV.ZZEventStage;
				}
			}
			else
			{
				if (retrieved.DATA_STATUS_CODE == "Verified")
				{
					_UID02167AV.Entity = retrieved;

					_UID02167AV.ZZVIEW_STATUS_CODE = _UID02167AV.ZZEventStatus;
					_UID02167AV.ZZVIEW_STAGEU_CODE = _UID02167AV.ZZEventStage;
				}
			}
			#endregion

			_UID02167AV.Exceptions = retrieved.Exceptions;

		}

		/// <summary>
		/// Commits the transaction and adopts the defaulted entity only when the model reports no
		/// exceptions.
		/// </summary>
		public override void OnDefault() 
		{
			UID02167AE defaulted = _UID02167AM.Default(_UID02167AV.Entity);

			if (defaulted.Exceptions.Count == 0) 
			{
				Trans.Commit();

				_UID02167AV.Entity = defaulted;
				_UID02167AV.ZZVIEW_STATUS_CODE = _UID02167AV.ZZEventStatus;
				_UID02167AV.ZZVIEW_STAGEU_CODE = _UID02167AV.ZZEventStage;
			}

			_UID02167AV.Exceptions = defaulted.Exceptions;
		}

		/// <summary>
		/// Follows the same commit-on-empty-Exceptions pattern as OnDefault, with trace output of
		/// the returned status and each exception.
		/// </summary>
		public override void OnUpdate() 
		{
			UID02167AE updated = _UID02167AM.Update(_UID02167AV.Entity);

			ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + updated.DATA_STATUS_CODE);

			foreach (LogisticException e in updated.Exceptions)
			{
				ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + e.Name + " - " + e.Logistic + " - " + e.Refx);
			}

			ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + updated.Exceptions.Count);

			if (updated.Exceptions.Count == 0) 
			{
				Trans.Commit();

				_UID02167AV.Entity = updated;
				_UID02167AV.ZZVIEW_STATUS_CODE = _UID02167AV.ZZEventStatus;
				_UID02167AV.ZZVIEW_STAGEU_CODE = _UID02167AV.ZZEventStage;
			}

			_UID02167AV.Exceptions = updated.Exceptions;
			
		}

		/// <summary>
		/// Same pattern as OnUpdate, for the model's AddNew result.
		/// </summary>
		public override void OnAddNew() 
		{
			UID02167AE added = _UID02167AM.AddNew(_UID02167AV.Entity);

			ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + added.DATA_STATUS_CODE);

			foreach (LogisticException e in added.Exceptions)
			{
				ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + e.Name + " - " + e.Logistic + " - " + e.Refx);
			}

			ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + added.Exceptions.Count);

			if (added.Exceptions.Count == 0) 
			{
				Trans.Commit();

				_UID02167AV.Entity = added;
				_UID02167AV.ZZVIEW_STATUS_CODE = _UID02167AV.ZZEventStatus;
				_UID02167AV.ZZVIEW_STAGEU_CODE = _UID02167AV.ZZEventStage;
			}

			_UID02167AV.Exceptions = added.Exceptions;
		}

		public override void OnDelete() 
		{
			UID02167AE deleted = _UID02167AM.Delete(_UID02167AV.Entity);

			if (deleted.Exceptions.Count == 0) 
			{
				Trans.Commit();

				// After a committed delete, the view is reloaded by retrieval with code "NEXT";
				// the delete's exceptions assigned afterwards overwrite the ones OnRetrieve
				// stored.
				OnRetrieve("NEXT");

				_UID02167AV.ZZVIEW_STATUS_CODE = _UID02167AV.ZZEventStatus;
				_UID02167AV.ZZVIEW_STAGEU_CODE = _UID02167AV.ZZEventStage;
			}

			_UID02167AV.Exceptions = deleted.Exceptions;
		}

		/// <summary>
		/// Passes the action code, defined code, current view status and sender name to the model;
		/// unlike the other handlers, it calls no Trans.Commit.
		/// </summary>
		public override void OnUserDef(string cAction_Code, string cDefined_Code)
		{
			_XEventArgs.UDEF_CODE = cDefined_Code;
			_XEventArgs.Events = cAction_Code;
			_XEventArgs.STATUS_CODE = _UID02167AV.ZZVIEW_STATUS_CODE;
			_XEventArgs.Sender = "UID02167A";

			UID02167AE defined = _UID02167AM.UserDefine(_XEventArgs, _UID02167AV.Entity); 

			if (defined.Exceptions.Count == 0) 
			{
				_UID02167AV.Entity = defined;
				_UID02167AV.ZZVIEW_STATUS_CODE = _UID02167AV.ZZEventStatus;
				_UID02167AV.ZZVIEW_STAGEU_CODE = _UID02167AV.ZZEventStage;

				ZZTrace.Debug(ZFILE_NAME, cAction_Code + "," + cDefined_Code);
			}

			_UID02167AV.Exceptions = defined.Exceptions;

		}

		public override void Process()
		{
			try 
			{
				// A new writable context is opened on every Process call, so Trans is valid only
				// within this call.
				Trans = new StreamContext(DbName);
				Trans.Writeable = true;

				_UID02167AM.Trans = Trans;
				// The model must get Trans and ZZLiveBlock before Initialize and before
				// base.Process.
				_UID02167AM.ZZLiveBlock = _UID02167AV.ZZLiveBlock;
				_UID02167AM.Initialize();
				
				base.Process();

				ZZTrace.Debug(ZFILE_NAME, "Process");
			} 
			catch(LogisticException ledx) 
			{
				// A LogisticException is added to the view as it is; any other exception is
				// wrapped below as a "SystemError" carrying its message.
				_UID02167AV.Exceptions.Add(ledx);

				ZZTrace.Error(ZFILE_NAME, ledx);
				try 
				{
					// The rollback has its own try so that a failing rollback is logged and does
					// not escape.
					Trans.RollBack();
				}
				catch(Exception ex) 
				{
					ZZTrace.Error(ZFILE_NAME, ex);
				}
			}
			catch (Exception ex) 
			{
				_UID02167AV.Exceptions.Add(new LogisticException("UID02167A", "SystemError", ex.Message));

				ZZTrace.Error(ZFILE_NAME, ex);
				try 
				{
					Trans.RollBack();
				}
				catch{}
			} 
			finally 
			{
				// Trans is closed on every path, after any commit or rollback.
				Trans.Close();
				ZZTrace.Debug(ZFILE_NAME, "Finally");
			}
		}

		public override void OnInit(HttpContext objHttpContext)
		{
			// The view is initialised first because the values copied below are read from it;
			// setValue runs last.
			_UID02167AV.OnInit(objHttpContext);

			DbName = _UID02167AV.DbName;
			ZZEventArgs = _UID02167AV.ZZEventArgs;
			ZZVIEW_STATUS_CODE = _UID02167AV.ZZVIEW_STATUS_CODE;
			_UID02167AM.ZZLOGON_ID = _UID02167AV.ZZLOGON_ID;

			_UID02167AV.setValue();
		}

		public override void Render(HtmlTextWriter objTextWriter)
		{
			// getValue runs before Render, so the view draws whatever it collects at that point.
			_UID02167AV.getValue();
			
			_UID02167AV.Render(objTextWriter);
		}
	}
}
