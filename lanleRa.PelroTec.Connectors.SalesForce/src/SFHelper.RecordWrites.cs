/*
 * Writes integration records into Salesforce through the enterprise SOAP service, and deploys
 * custom fields, profile field security and Apex code through the metadata and Apex services. Send
 * handles objects one at a time and SendBulk handles a list with one update type. Both make sure a
 * login exists, then hand off to the private Send* helpers. These helpers look up existing record
 * ids from key criteria and then call the public record wrappers or the service directly, turning
 * every failure into error text. The wrappers share the _loginError and _serviceError fields, and
 * every call overwrites them, so callers must read _serviceError right after the call whose
 * outcome they check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using lanleRa.PelroTec.Engine.Entities;
using System.Web.Services.Protocols;
using lanleRa.PelroTec.Connectors.SalesForce.Apex;
using lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService;
using lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService;
using SaveResult = lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService.SaveResult;
using DeleteResult = lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService.DeleteResult;
using UpsertResult = lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService.UpsertResult;
using Profile = lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.Profile;
using CustomField = lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.CustomField;
using Metadata = lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.Metadata;

namespace lanleRa.PelroTec.Connectors.SalesForce
{
  public partial class SFHelper : IDisposable
  {
    /// <summary>
    /// Runs DoLogin(true, ...) and then creates one custom field through the metadata service. On
    /// failure it returns false with the login message, the joined result errors from
    /// GetMetadataErrorMessages, or the exception message. On success it returns true with an empty
    /// error.
    /// </summary>
    public bool WriteMetaDataCustomField(CustomField customField, out string error)
    {
      // DoLogin writes its message into the shared _loginError field, and that text is copied to
      // the out parameter.
      if (!DoLogin(true, out _loginError))
      {
        error = _loginError;
        return false;
      }

      try
      {
        // Only element [0] is read because exactly one metadata item is sent.
        var result = _metaService.createMetadata(new Metadata[] { customField })[0];
        if (!result.success)
        {
          error = GetMetadataErrorMessages(result.errors);
          return false;
        }
      }
      catch (Exception exception)
      {
        error = exception.Message;
        return false;
      }
      error = string.Empty;
      return true;
    }

    /// <summary>
    /// Sends profiles one per updateMetadata call and stops at the first failure, so profiles
    /// earlier in the list stay updated and later ones are never sent. An empty list returns true
    /// after the login without calling the service.
    /// </summary>
    public bool WriteMetaDataProfileFieldLevelSecurity(List<Profile> profiles, out string error)
    {
      if (!DoLogin(true, out _loginError))
      {
        error = _loginError;
        return false;
      }

      try
      {
        foreach (Profile profile in profiles)
        {
          var result = _metaService.updateMetadata(new Metadata[] { profile })[0];
          if (!result.success)
          {
            error = GetMetadataErrorMessages(result.errors);
            return false;
          }
        }
      }
      catch (Exception exception)
      {
        error = exception.Message;
        return false;
      }
      error = string.Empty;
      return true;
    }

    /// <summary>
    /// Compiles and saves one Apex class. On failure the error is the problem text of the first
    /// class result. Exceptions from the Apex call are not caught here and reach the caller.
    /// </summary>
    public bool CompileAndLoadApexClass(string code, out string error)
    {
      if (!DoLogin(true, out _loginError))
      {
        error = _loginError;
        return false;
      }

     

      CompileAndTestResult change = CompileAndTestApexObject(code, true);
      if (!change.success)
      {
        error = change.classes[0].problem;
        return false;
      }

      error = String.Empty;
      return true;
    }

    /// <summary>
    /// Same flow as CompileAndLoadApexClass, but for a trigger, so the error comes from
    /// triggers[0].
    /// </summary>
    public bool CompileAndLoadApexTrigger(string code, out string error)
    {
      if (!DoLogin(true, out _loginError))
      {
        error = _loginError;
        return false;
      }

      

      CompileAndTestResult change = CompileAndTestApexObject(code, false);
      if (!change.success)
      {
        error = change.triggers[0].problem;
        return false;
      }

      error = String.Empty;
      return true;
    }


    /// <summary>
    /// Fills exactly one of the classes or triggers arrays with the single code string and leaves
    /// the other null. checkOnly is false, so code that compiles is saved rather than only checked.
    /// No login is done here, so callers must log in first.
    /// </summary>
    public CompileAndTestResult CompileAndTestApexObject(string code, bool isClass)
    {
      CompileAndTestRequest ct = new CompileAndTestRequest
      {
        checkOnly = false,

        classes = isClass ? new string[] { code } : null,
        triggers = isClass ? null : new string[] { code }
      };

      return _apexService.compileAndTest(ct);
    }

    /// <summary>
    /// Logs in with DoLogin(false, ...) and deletes a single id. It returns null with error text
    /// when the login fails or the call throws. A delete the service rejects without throwing comes
    /// back as a result with success false and an empty error, so callers must check
    /// result.success.
    /// </summary>
    public DeleteResult DeleteRecord(String id, out String error)
    {
			if (!DoLogin(false, out _loginError))
			{
				error = _loginError;
				return null;
			}

			try
			{
				var result = (_service.delete(new[] { id }))[0];
				error = String.Empty;
				return result;
			}
			catch (Exception exception)
			{
				error = exception.Message;
				return null;
			}
		}
    
    /// <summary>
    /// Differs from DeleteRecord only in passing true to DoLogin, as the metadata and Apex methods
    /// do.
    /// </summary>
    public DeleteResult DeleteAdminRecord(String id, out String error)
    {
		if (!DoLogin(true, out _loginError))
		{
			error = _loginError;
			return null;
		}

		try
		{
			var result = (_service.delete(new[] { id }))[0];
			error = String.Empty;
			return result;
		}
		catch (Exception exception)
		{
			error = exception.Message;
			return null;
		}
	}
    
    /// <summary>
    /// Deletes all ids in one service call and returns the service's array of per-id results. On
    /// login failure or an exception it returns null, and in that case only error is set.
    /// </summary>
    public DeleteResult[] DeleteRecords(String[] ids, out String error)
    {
			if (!DoLogin(false, out _loginError))
			{
				error = _loginError;
				return null;
			}

			try
			{
				DeleteResult[] result = _service.delete(ids);
				error = String.Empty;
				return result;
			}
			catch (Exception exception)
			{
				error = exception.Message;
				return null;
			}
		}

    /// <summary>
    /// Creates one record and returns its SaveResult. It returns null with error text on login
    /// failure or an exception, and leaves error empty when the service answered, even if the
    /// result failed.
    /// </summary>
    public SaveResult CreateRecord(sObject o, out String error)
    {
			if (!DoLogin(false, out _loginError))
			{
				error = _loginError;
				return null;
			}

			try
			{
				SaveResult result = (_service.create(new sObject[] { o }))[0];
				error = String.Empty;
				return result;
			}
			catch (Exception exception)
			{
				error = exception.Message;
				return null;
			}
		}

    /// <summary>
    /// Bulk form of CreateRecord: the whole array goes to one create call.
    /// </summary>
    public SaveResult[] CreateRecords(sObject[] objects, out String error)
    {
			if (!DoLogin(false, out _loginError))
			{
				error = _loginError;
				return null;
			}

			try
			{
				SaveResult[] result = _service.create(objects);
				error = String.Empty;
				return result;
			}
			catch (Exception exception)
			{
				error = exception.Message;
				return null;
			}
		}

    /// <summary>
    /// Single-record update. The sObject must already carry the Id of the record to change.
    /// </summary>
    public SaveResult UpdateRecord(sObject o, out String error)
    {
			if (!DoLogin(false, out _loginError))
			{
				error = _loginError;
				return null;
			}

			try
			{
				SaveResult result = (_service.update(new[] { o }))[0];
				error = String.Empty;
				return result;
			}
			catch (Exception exception)
			{
				error = exception.Message;
				return null;
			}
		}

    public SaveResult[] UpdateRecords(sObject[] objects, out String error)
    {
			if (!DoLogin(false, out _loginError))
			{
				error = _loginError;
				return null;
			}

			try
			{
				SaveResult[] result = _service.update(objects);
				error = String.Empty;
				return result;
			}
			catch (Exception exception)
			{
				error = exception.Message;
				return null;
			}
		}

    /// <summary>
    /// upsertField names the field the service matches on to decide between creating and updating
    /// the record.
    /// </summary>
    public UpsertResult UpsertRecord(sObject o, string upsertField, out string error)
    {
			if (!DoLogin(false, out _loginError))
			{
				error = _loginError;
				return null;
			}

			try
			{
				UpsertResult result = (_service.upsert(upsertField, new[] { o }))[0];
				error = String.Empty;
				return result;
			}
			catch (Exception exception)
			{
				error = exception.Message;
				return null;
			}
		}

    /// <summary>
    /// Sends every object in one upsert call, all matched on the same upsertField.
    /// </summary>
    public UpsertResult[] UpsertRecords(sObject[] objects, string upsertField, out String error)
    {
			if (!DoLogin(false, out _loginError))
			{
				error = _loginError;
				return null;
			}

			try
			{
				UpsertResult[] result = _service.upsert(upsertField, objects);
				error = String.Empty;
				return result;
			}
			catch (Exception exception)
			{
				error = exception.Message;
				return null;
			}
		}
    
    public void Send(List<SFSendObject> objects, out String errors, IList<KeyColumn> columns)
	  {
		  // Cleared first so a run with no objects, or with no matching type, reports no error.
		  errors = String.Empty;

		  //if current connection is not logged in then lets make sure to retore the connection
		  if (!_loggedIn)
		  {
			  // A failed login ends the call before any object is processed, and the login message
			  // becomes the whole error text.
			  if (!Login(false, out _serviceError))
			  {
				  errors = _serviceError;
				  return;
			  }
		  }

			foreach (SFSendObject obj in objects)
			{
				String objErrors = String.Empty;
				switch (obj.SFUpdateType)
				{
					case UpdateType.create:
						// Each object is wrapped in its own one-item list, so every helper runs
						// once per object. An UpdateType outside these four cases is skipped
						// without an error.
						SendCreate(new List<SFSendObject> { obj }, columns, out objErrors);
						break;

					case UpdateType.update:
						SendUpdate(new List<SFSendObject> { obj }, out objErrors, columns);
						break;

					case UpdateType.delete:
						SendDelete(new List<SFSendObject> { obj }, out objErrors);
						break;

					case UpdateType.upsert:
						SendUpsert(new List<SFSendObject> { obj }, out objErrors, columns);
						break;
				}

				if (objErrors.Length > 0) errors += (errors.Length > 0 ? System.Environment.NewLine : "") + objErrors;
			}
		}

    /// <summary>
    /// Uses one update type for the whole list and flattens the helper's error list into
    /// sendErrors. A login failure yields a single entry and sends nothing.
    /// </summary>
    public void SendBulk(List<SFSendObject> objects, out List<String> sendErrors, IList<KeyColumn> columns, UpdateType type)
    {
	    sendErrors = new List<string>();
			if (!_loggedIn)
			{
				if (!Login(false, out _serviceError))
				{
					sendErrors.Add(_serviceError);
					return;
				}
			}

			// Starts empty so that an unmatched type still leaves a list to copy.
			List<String> errors = new List<string>();
			switch (type)
	    {
		    case UpdateType.create:
			    SendBulkCreate(objects, columns, out errors);
					break;

		    case UpdateType.update:
			    SendBulkUpdate(objects, out errors, columns);
			    break;

		    case UpdateType.delete:
			    SendBulkDelete(objects, out errors);
			    break;

		    case UpdateType.upsert:
			    SendBulkUpsert(objects, out errors, columns);
			    break;
	    }

	    foreach (string error in errors)
	    {
				sendErrors.Add(error);
			}
    }
    
    /// <summary>
    /// Processes a Create command
    /// </summary>
    /// <param name="objects">Objects to create</param>
    /// <param name="columns"></param>
    /// <param name="errors">List of errors if any</param>
    private void SendCreate(List<SFSendObject> objects, IList<KeyColumn> columns, out String errors)
    {
	    // Checks existence for every object before anything is created. If any one exists, or any
	    // one lacks criteria, none of the objects is created.
	    errors = String.Empty;

			var criteria = new List<XmlElement>();

			#region Determine if any of the objects already exist based on the criteria

			Boolean recordExists = false;
			foreach (SFSendObject sfSendObject in objects)
			{
				criteria = GetCriteria(sfSendObject, columns);

				// Criteria come from GetCriteria. An empty list means there is nothing to match
				// on, so the whole batch stops here.
				if (criteria.Count == 0)
				{
					errors = "Could not determine if this record already exists as there is no external id defined, and the map key field(s) were not mapped.";
					return;
				}

				// A non-empty id means a matching record exists. The break keeps criteria pointing
				// at that object's key fields, so the message below names the record that was
				// found.
				String id = GetFirstsObjectIdByCriteria(sfSendObject.SFObject.type, criteria.ToArray(), out _serviceError);
				if (id != String.Empty)
				{
					recordExists = true;
					break;
				}
			}

			#endregion

			#region Error handling if record already exists

			if (recordExists)
			{
				errors = "Record could not be inserted it already exists. : ";

				var itemCount = 0;


				foreach (var item in criteria)
				{
					// Builds the message from the criteria. For example, Name = Acme and
					// AccountNumber = 42 give "...already exists. : Name = Acme, AccountNumber =
					// 42".
					errors += string.Format("{0}{1} = {2}", itemCount==0? "" : ", ", item.Name, item.InnerText);
					itemCount++;
				}

				return;
			}

			#endregion

			// All objects go to Salesforce in one create call.
			SaveResult[] results = CreateRecords(objects.Select(sfSendObject => sfSendObject.SFObject).ToArray(), out _serviceError);

			//If errors occured when attempting to create records
			if (_serviceError != String.Empty)
			{
				// A non-empty _serviceError here means CreateRecords hit a login failure or an
				// exception and returned null results.
				errors = _serviceError;
				return;
			}

			//Report errors is any errors occured
			foreach (SaveResult result in results.Where(result => !result.success))
			{
				if (errors.Length > 0) errors += System.Environment.NewLine;
				errors += GetEnterpriseErrorMessages(result.errors);
			}
		}
    
    /// <summary>
    /// Processes a Delete command
    /// </summary>
    /// <param name="objects">Objects to Delete</param>
    /// <param name="errors">List of errors if any</param>
    private void SendDelete(List<SFSendObject> objects, out String errors)
    {
	    errors = String.Empty;

	    // Deletes every record matching the object's fields, so criteria that match several
	    // records remove all of them.
	    foreach (SFSendObject sfSendObject in objects)
	    {
				StringBuilder criteria = new StringBuilder();
				// Joins every field in Any with " and ", quoted. Backslashes are doubled before
				// quotes are escaped, so the backslash added for a quote is not doubled again. For
				// example, Name O'Brien and City Oslo give "Name = 'O\'Brien'  and City = 'Oslo'
				// ".
				foreach (var any in sfSendObject.SFObject.Any)
					criteria.AppendFormat("{0}{1} = '{2}' ",
					criteria.Length == 0 ? "" : " and ",
					any.Name,
					any.InnerText.Replace("\\", "\\\\").Replace("'", "\\'")
					);

				QueryResult queryResult = GetQueryResult(String.Format("select {0} from {1} where {2}", "Id", sfSendObject.SFObject.type, criteria),
					out _serviceError);

		    // No match ends the method with an error, and no delete call is made.
		    if (queryResult.size == 0)
		    {
					errors = "No records found to delete";
					return;
				}

				List<String> ids = new List<string>();

				foreach (sObject o in queryResult.records)
		    {
			    ids.Add(o.Id);
			    
		    }

				DeleteResult[] results = DeleteRecords(ids.ToArray(), out _serviceError);

			// DeleteRecords leaves _serviceError empty only when the service answered. Otherwise
			// results is null, so the per-record loop is skipped.
			if (_serviceError != String.Empty)
				{
					errors = _serviceError;
				}
				else
				{
					foreach (DeleteResult result in results)
					{
						if (!result.success)
						{
							foreach (var error in result.errors)
							{
								// Messages from all failed deletes are joined with newlines.
								if (errors.Length > 0)
								{
									errors += System.Environment.NewLine + error.message;
								}
								else
								{
									errors = error.message;
								}
							}
						}
					}
				}
			}
		}

    /// <summary>
    /// Processes an Update command
    /// </summary>
    /// <param name="objects">Object to update</param>
    /// <param name="errors">List of errors if any</param>
    private void SendUpdate(List<SFSendObject> objects, out String errors, IList<KeyColumn> columns)
    {
	    errors = String.Empty;
	    
			foreach (SFSendObject sfSendObject in objects)
			{
				// HandleUpdateBlanks runs on each object before its criteria are read.
				HandleUpdateBlanks(sfSendObject);

				var criteria = GetCriteria(sfSendObject, columns);

				if (criteria.Count == 0)
				{
					errors = "Could not determine if this record already exists as there is no external id defined, and the map key field(s) were not mapped.";
					return;

				}
				

				String id = GetFirstsObjectIdByCriteria(sfSendObject.SFObject.type, criteria.ToArray(), out _serviceError);
				// A missing record adds a message and moves on, so later objects in the list are
				// still updated.
				if (id == String.Empty)
				{
					errors = errors.Length == 0
						? "No record was found to update."
						: errors + System.Environment.NewLine + "No record was found to update";
				}
				else
				{
					// The found id goes into the Id property. Any field named "id" in any letter
					// case is dropped from Any, so the id is sent only once.
					sfSendObject.SFObject.Id = id;

					sObject[] o = new sObject[1];
					if (sfSendObject.SFObject.Any.Any(t => t.Name.ToLower() == "id"))
					{
						sfSendObject.SFObject.Any = sfSendObject.SFObject.Any.Where(t => t.Name.ToLower() != "id").ToArray();
					}

					o[0] = sfSendObject.SFObject;

					// Calls the service directly rather than through UpdateRecords, so there is no
					// login check and no catch here, and a SOAP exception reaches the caller.
					foreach (SaveResult result in _service.update(o))
					{
						if (!result.success)
						{
							if (errors.Length > 0) errors += System.Environment.NewLine;

							errors += GetEnterpriseErrorMessages(result.errors);
						}
					}
				}
			}
		}

    /// <summary>
    /// Processes an Upsert command
    /// </summary>
    /// <param name="objects">Object to Upsert</param>
    /// <param name="errors">List of errors if any</param>
    private void SendUpsert(List<SFSendObject> objects, out String errors, IList<KeyColumn> columns)
    {
	    // Tries the quick upsert first. Otherwise it looks the record up by criteria and creates
	    // it when no id is found or updates it when one is.
	    errors = "";
	    foreach (SFSendObject ob in objects)
			{
				HandleUpdateBlanks(ob);

				#region Quick Update
				/* 
					 * Quick upsert saves the hassle of trying to determine whether the object exists 
					 * based on some kind of criteria.
					 * Instead you can use the standard SFDC Upsert using the update fields designated 
					 * as an external id.
					 */

				if (ob.UpdateField != string.Empty && !ob.UpdateField.Contains(","))
				{
					// This name match is case-sensitive, unlike the "id" checks below. If the
					// object does not carry the field, the criteria path runs instead.
					if (ob.SFObject.Any.Any(t => t.Name == ob.UpdateField))
					{
						var data = new List<sObject>() {ob.SFObject};

						UpsertResult[] results = UpsertRecords(data.ToArray(), ob.UpdateField, out _serviceError);


						//If errors occured during the upsert
						if (_serviceError != string.Empty)
						{
							errors = _serviceError;
							// break leaves the loop with only the service error, skipping any
							// remaining objects.
							break;
						}
						
						foreach (var result in results)
						{
							if (!result.success)
							{
								if (errors.Length > 0) errors += Environment.NewLine;
								errors += GetEnterpriseErrorMessages(result.errors);
								return;
							}
						}
						// Returns after the first quick upsert. Send passes one object at a time,
						// so that object is the whole list.
						return;
					}
				}
			#endregion

			// Fallback path: UpdateField is empty, lists several fields, or is not present on the
			// object.
			List<XmlElement> criteria = GetCriteria(ob, columns);

				if (criteria.Count == 0)
				{
					errors = "Could not upsert this record as there is no external id defined, and the map key field(s) were not mapped.";
					break;
				}

				// An empty id counts as not found here; null means the lookup failed.
				String id = GetFirstsObjectIdByCriteria(ob.SFObject.type, criteria.ToArray(), out _serviceError);
				if (id == null)
				{
					errors += string.Format("{0}{1}", errors.Length > 0 ? Environment.NewLine : "", _serviceError);
					break;
				}

				//No id found do create
				if (String.IsNullOrEmpty(id))
				{
					// An "id" field is removed before the create because the record has no id yet.
					if (ob.SFObject.Any.Any(t => t.Name.ToLower() == "id"))
					{
						ob.SFObject.Any = ob.SFObject.Any.Where(t => t.Name.ToLower() != "id").ToArray();
					}
					
					SaveResult result = CreateRecord(ob.SFObject, out _serviceError);

					//Errors happened while attempting to create the record
					if (_serviceError != string.Empty)
					{
						// The service error is appended on a new line after any earlier text
						// rather than replacing it.
						errors += string.Format("{0}{1}", errors.Length > 0 ? Environment.NewLine : "", _serviceError);
						break;
					}
					
					if (!result.success)
					{
						if (errors.Length > 0) errors += Environment.NewLine;
						
						errors += GetEnterpriseErrorMessages(result.errors);
					}
					return;
				}
				//Id found so do update
				else
				{
					// The update goes straight to _service without a catch, so exceptions reach
					// the caller.
					ob.SFObject.Id = id;
					if (ob.SFObject.Any.Any(t => t.Name.ToLower() == "id"))
					{
						ob.SFObject.Any = ob.SFObject.Any.Where(t => t.Name.ToLower() != "id").ToArray();
					}
					; //Remove ID from XMLElements so update doesn't fail
					sObject[] data = new sObject[] { ob.SFObject };

					foreach (SaveResult result in _service.update(data))
					{
						if (!result.success)
						{
							if (errors.Length > 0) errors = errors + System.Environment.NewLine;
							errors = errors + GetEnterpriseErrorMessages(result.errors);
						}
					}
				}
			}
		}

	  #region Bulk update

    private void SendBulkCreate(List<SFSendObject> objects, IList<KeyColumn> columns, out List<String> errors)
    {
	    // Unlike SendCreate, each object is judged on its own. Objects without criteria or that
	    // already exist get an error entry and are left out, and the rest are created in one call.
	    errors = new List<string>();
			var criteria = new List<XmlElement>();
			Boolean recordExists = false;
			
			var dataList = new List<SFSendObject>();

			#region Determine if any of the objects already exist based on the criteria
			foreach (SFSendObject sfSendObject in objects)
			{
				// Reset for each object so one existing record does not block the objects after
				// it.
				recordExists = false;
				criteria = GetCriteria(sfSendObject, columns);

				if (criteria.Count == 0)
				{
					// There is no return here. The lookup below still runs with an empty array,
					// and the object is excluded later by the criteria.Count > 0 check.
					errors.Add("Could not determine if this record already exists as there is no external id defined, and the map key field(s) were not mapped.");
				}

				String id = GetFirstsObjectIdByCriteria(sfSendObject.SFObject.type, criteria.ToArray(), out _serviceError);
				if (id != String.Empty)
				{
					recordExists = true;
				}

				#region Error handling if record already exists
				if (recordExists)
				{
					String criteriaString = String.Empty;
					String values = String.Empty;

					foreach (var item in criteria)
					{
						criteriaString += string.Format("{0}{1} = {2}", criteriaString.Length == 0 ? "" : ", ", item.Name, item.InnerText);
					}

					foreach (var item in sfSendObject.SFObject.Any)
					{
						values += string.Format("{0}{1} = {2}", values.Length == 0 ? "" : ", ", item.Name, item.InnerText);
					}

					// Lists both the key criteria and every field sent. For example, Code = X1
					// with fields Code and Name gives "Criteria: Code = X1 Values: Code = X1, Name
					// = Acme".
					errors.Add($"Record could not be inserted it already exists. Criteria: {criteriaString} Values: {values}");

				}
				#endregion

				
				if (criteria.Count > 0 && !recordExists)
				{
					dataList.Add(sfSendObject);
				}
			}

			#endregion


			// Called even when dataList is empty, with an empty array.
			SaveResult[] results = CreateRecords(dataList.Select(sfSendObject => sfSendObject.SFObject).ToArray(), out _serviceError);

			//If errors occured when attempting to create records
			if (_serviceError != String.Empty)
			{
				errors.Add(_serviceError);
				return;
			}


			if (results != null)
				foreach (SaveResult result in results)
				{
					// Each failed result adds one entry holding all of its error messages.
					if (!result.success) errors.Add(GetEnterpriseErrorMessages(result.errors));
				}
		}

    private void SendBulkDelete(List<SFSendObject> objects, out List<String> errors)
    {
	    errors = new List<string>();
	    // Ids from all objects are collected so that a single delete call covers the whole list.
	    var ids = new List<String>();
	    
			foreach (SFSendObject sfSendObject in objects)
			{
				StringBuilder criteria = new StringBuilder();
				foreach (var any in sfSendObject.SFObject.Any)
					criteria.AppendFormat("{0}{1} = '{2}' ",
						criteria.Length == 0 ? "" : " and ",
						any.Name,
						any.InnerText.Replace("\\", "\\\\").Replace("'", "\\'")
					);

				QueryResult queryResult = GetQueryResult(String.Format("select {0} from {1} where {2}", "Id", sfSendObject.SFObject.type, criteria),
					out _serviceError);

				// A null query result adds no error and contributes no ids. A query with zero rows
				// adds "No records found to delete" and processing continues.
				if (queryResult != null)
				{
					if (queryResult.size == 0) errors.Add("No records found to delete");
					else
					foreach (var queryRecord in queryResult.records)
					{
						ids.Add(queryRecord.Id);
					}
				}
			}

			// Runs even when no ids were collected.
			DeleteResult[] results = DeleteRecords(ids.ToArray(), out _serviceError);

			//If errors occured when attempting to delete records
			if (_serviceError != String.Empty)
			{
				errors.Add(_serviceError);
				return;
			}

			foreach (DeleteResult result in results)
			{
				if (!result.success)
				{
					foreach (var error in result.errors)
					{
						// Each failed delete adds one entry per error message.
						errors.Add(error.message);
					}
				}
			}
			
		}

    private void SendBulkUpdate(List<SFSendObject> objects, out List<String> errors, IList<KeyColumn> columns)
    {
	    errors = new List<string>();
			var criteria = new List<XmlElement>();

	    var updateList = new List<sObject>();

			foreach (SFSendObject sfSendObject in objects)
			{
				HandleUpdateBlanks(sfSendObject);

				criteria = GetCriteria(sfSendObject, columns);

				if (criteria.Count == 0)
				{
					// This return happens before the update call, so objects already queued in
					// updateList are not sent.
					errors.Add("Could not determine if this record already exists as there is no external id defined, and the map key field(s) were not mapped.");
					return;

				}

				String id = GetFirstsObjectIdByCriteria(sfSendObject.SFObject.type, criteria.ToArray(), out _serviceError);

				if (id == String.Empty)
				{
					// An object with no matching record adds an entry and is skipped, and the loop
					// continues.
					errors.Add("No record was found to update.");
				}
				else
				{
					sfSendObject.SFObject.Id = id;
					sObject[] o = new sObject[1];
					if (sfSendObject.SFObject.Any.Any(t => t.Name.ToLower() == "id"))
					{
						sfSendObject.SFObject.Any = sfSendObject.SFObject.Any.Where(t => t.Name.ToLower() != "id").ToArray();
					}

					o[0] = sfSendObject.SFObject;
					// Queued with its id set and any "id" field removed, ready for the single
					// update below.
					updateList.Add(sfSendObject.SFObject);
				}
			}

			// The update is skipped when nothing matched. All matched records go in one call with
			// no catch, so a SOAP exception reaches the caller.
			if (updateList.Count > 0)
			{
				var results = _service.update(updateList.ToArray());
				foreach (SaveResult result in results)
				{
					if (!result.success) errors.Add(GetEnterpriseErrorMessages(result.errors));
				}
			}
		}
	  #endregion
  }
}
