using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraBars;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using FluentNHibernate.Conventions;
using System.Drawing;

namespace lanleRa.PelroTec.Connectors.REST
{
    public partial class FormSetupDefault
    {
        private void simpleButtonTimely_Click(object sender, System.EventArgs e)
        {
            RestProvider restProvider = new RestProvider();
            restProvider.ProviderName = "Timely";

            RestParameter restParameterAuthenticationKey = new RestParameter(restProvider)
            {
                ContainsParameters = false,
                DefaultValue = "Bearer <YOUR_API_TOKEN>",
                IsHeader = true,
                IsTimestamp = false,
                ParameterName = "Authorization",
                ParameterTechnicalName = "Authorization"
            };
            restProvider.ProviderParameters.Add(restParameterAuthenticationKey);

            RestParameter restParameterAccountId = new RestParameter(restProvider)
            {
                ContainsParameters = false,
                DefaultValue = "<YOUR_ACCOUNT_ID>",
                IsHeader = false,
                IsTimestamp = false,
                ParameterName = "AccountId",
                ParameterTechnicalName = "accountid"
            };
            restProvider.ProviderParameters.Add(restParameterAccountId);

            RestParameter restParameterClientId = new RestParameter(restProvider)
            {
                ContainsParameters = false,
                DefaultValue = "",
                IsHeader = false,
                IsTimestamp = false,
                ParameterName = "Client Id",
                ParameterTechnicalName = "client_id"
            };
            restProvider.ProviderParameters.Add(restParameterClientId);

            RestParameter restParameterUserId = new RestParameter(restProvider)
            {
                ContainsParameters = false,
                DefaultValue = "",
                IsHeader = false,
                IsTimestamp = false,
                ParameterName = "User Id",
                ParameterTechnicalName = "user_id"
            };
            restProvider.ProviderParameters.Add(restParameterUserId);

            RestParameter restParameterProjectId = new RestParameter(restProvider)
            {
                ContainsParameters = false,
                DefaultValue = "",
                IsHeader = false,
                IsTimestamp = false,
                ParameterName = "Project Id",
                ParameterTechnicalName = "project_id"
            };
            restProvider.ProviderParameters.Add(restParameterProjectId);

            RestParameter restParameterEventId = new RestParameter(restProvider)
            {
                ContainsParameters = false,
                DefaultValue = "",
                IsHeader = false,
                IsTimestamp = false,
                ParameterName = "Event Id",
                ParameterTechnicalName = "event_id"
            };
            restProvider.ProviderParameters.Add(restParameterEventId);

            //List starts here..................

            RestReturnType restReturnTypeClientList = new RestReturnType(restProvider)
            {
                ReturnTypeName = "Clients List",
                ReturnType = ReturnFormat.json,
            };
            restReturnTypeClientList.ReturnTypeFields.Add(new RestReturnTypeField(restReturnTypeClientList)
            {
                FieldName = "id",
                IncludeInSource = true,
            });
            restReturnTypeClientList.ReturnTypeFields.Add(new RestReturnTypeField(restReturnTypeClientList)
            {
                FieldName = "name",
                IncludeInSource = true,
            });
            restReturnTypeClientList.ReturnTypeFields.Add(new RestReturnTypeField(restReturnTypeClientList)
            {
                FieldName = "archived",
                IncludeInSource = true,
            });

            RestReturnType restReturnTypeProjectList = new RestReturnType(restProvider)
            {
                ReturnTypeName = "Projects List",
                ReturnType = ReturnFormat.json,
            };
            restReturnTypeProjectList.ReturnTypeFields.Add(new RestReturnTypeField(restReturnTypeProjectList)
            {
                FieldName = "id",
                IncludeInSource = true,
            });
            restReturnTypeProjectList.ReturnTypeFields.Add(new RestReturnTypeField(restReturnTypeProjectList)
            {
                FieldName = "account_id",
                IncludeInSource = true,
            });
            restReturnTypeProjectList.ReturnTypeFields.Add(new RestReturnTypeField(restReturnTypeProjectList)
            {
                FieldName = "active",
                IncludeInSource = true,
            });
            restReturnTypeProjectList.ReturnTypeFields.Add(new RestReturnTypeField(restReturnTypeProjectList)
            {
                FieldName = "budget",
                IncludeInSource = true,
            });
            restReturnTypeProjectList.ReturnTypeFields.Add(new RestReturnTypeField(restReturnTypeProjectList)
            {
                FieldName = "budget_type",
                IncludeInSource = true,
            });
            RestReturnTypeField rrtf1 = new RestReturnTypeField(restReturnTypeProjectList)
            {
                FieldName = "client",
            };
            restReturnTypeProjectList.ReturnTypeFields.Add(rrtf1);
            restReturnTypeProjectList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf1.FieldNo, restReturnTypeProjectList)
            {
                FieldName = "id",
                IncludeInSource = true,
            });
            restReturnTypeProjectList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf1.FieldNo, restReturnTypeProjectList)
            {
                FieldName = "name",
                IncludeInSource = true,
            });
            restReturnTypeProjectList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf1.FieldNo, restReturnTypeProjectList)
            {
                FieldName = "archived",
                IncludeInSource = true,
            });
            restReturnTypeProjectList.ReturnTypeFields.Add(new RestReturnTypeField(restReturnTypeProjectList)
            {
                FieldName = "hour_rate",
                IncludeInSource = true,
            });
            restReturnTypeProjectList.ReturnTypeFields.Add(new RestReturnTypeField(restReturnTypeProjectList)
            {
                FieldName = "name",
                IncludeInSource = true,
            });
            restReturnTypeProjectList.ReturnTypeFields.Add(new RestReturnTypeField(restReturnTypeProjectList)
            {
                FieldName = "billable",
                IncludeInSource = true,
            });
            restReturnTypeProjectList.ReturnTypeFields.Add(new RestReturnTypeField(restReturnTypeProjectList)
            {
                FieldName = "rate_type",
                IncludeInSource = true,
            });
            var rrtf = new RestReturnTypeField(restReturnTypeProjectList)
            {
                FieldName = "users",
                FieldGrouping = RestReturnTypeGrouping.List,
            };
            restReturnTypeProjectList.ReturnTypeFields.Add(rrtf);
            restReturnTypeProjectList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf.FieldNo, restReturnTypeProjectList)
            {
                FieldName = "id",
                IncludeInSource = true,
            });
            restReturnTypeProjectList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf.FieldNo, restReturnTypeProjectList)
            {
                FieldName = "hour_rate",
                IncludeInSource = true,
            });
            restReturnTypeProjectList.ReturnTypeFields.Add(new RestReturnTypeField(restReturnTypeProjectList)
            {
                FieldName = "updated_at",
                IncludeInSource = true,
            });
            restReturnTypeProjectList.ReturnTypeFields.Add(new RestReturnTypeField(restReturnTypeProjectList)
            {
                FieldName = "color",
                IncludeInSource = true,
            });
            RestReturnTypeField rrtf2 = new RestReturnTypeField(restReturnTypeProjectList)
            {
                FieldName = "total_estimated",
            };
            restReturnTypeProjectList.ReturnTypeFields.Add(rrtf2);
            RestReturnTypeField rrtf3 = new RestReturnTypeField(rrtf2.FieldNo, restReturnTypeProjectList)
            {
                FieldName = "duration",
            };
            restReturnTypeProjectList.ReturnTypeFields.Add(rrtf3);
            restReturnTypeProjectList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf3.FieldNo, restReturnTypeProjectList)
            {
                FieldName = "total_minutes",
                IncludeInSource = true,
            });
            restReturnTypeProjectList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf3.FieldNo, restReturnTypeProjectList)
            {
                FieldName = "total_hours",
                IncludeInSource = true,
            });
            restReturnTypeProjectList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf3.FieldNo, restReturnTypeProjectList)
            {
                FieldName = "total_seconds",
                IncludeInSource = true,
            });
            restReturnTypeProjectList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf3.FieldNo, restReturnTypeProjectList)
            {
                FieldName = "minutes",
                IncludeInSource = true,
            });
            restReturnTypeProjectList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf3.FieldNo, restReturnTypeProjectList)
            {
                FieldName = "hours",
                IncludeInSource = true,
            });
            restReturnTypeProjectList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf3.FieldNo, restReturnTypeProjectList)
            {
                FieldName = "formatted",
                IncludeInSource = true,
            });
            restReturnTypeProjectList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf3.FieldNo, restReturnTypeProjectList)
            {
                FieldName = "seconds",
                IncludeInSource = true,
            });
            restReturnTypeProjectList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf2.FieldNo, restReturnTypeProjectList)
            {
                FieldName = "cost",
                IncludeInSource = true,
            });
            RestReturnTypeField rrtf4 = new RestReturnTypeField(restReturnTypeProjectList)
            {
                FieldName = "total_logged",
            };
            restReturnTypeProjectList.ReturnTypeFields.Add(rrtf4);
            RestReturnTypeField rrtf5 = new RestReturnTypeField(rrtf4.FieldNo, restReturnTypeProjectList)
            {
                FieldName = "duration",
            };
            restReturnTypeProjectList.ReturnTypeFields.Add(rrtf5);
            restReturnTypeProjectList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf5.FieldNo, restReturnTypeProjectList)
            {
                FieldName = "total_minutes",
                IncludeInSource = true,
            });
            restReturnTypeProjectList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf5.FieldNo, restReturnTypeProjectList)
            {
                FieldName = "total_hours",
                IncludeInSource = true,
            });
            restReturnTypeProjectList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf5.FieldNo, restReturnTypeProjectList)
            {
                FieldName = "total_seconds",
                IncludeInSource = true,
            });
            restReturnTypeProjectList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf5.FieldNo, restReturnTypeProjectList)
            {
                FieldName = "minutes",
                IncludeInSource = true,
            });
            restReturnTypeProjectList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf5.FieldNo, restReturnTypeProjectList)
            {
                FieldName = "hours",
                IncludeInSource = true,
            });
            restReturnTypeProjectList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf5.FieldNo, restReturnTypeProjectList)
            {
                FieldName = "formatted",
                IncludeInSource = true,
            });
            restReturnTypeProjectList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf5.FieldNo, restReturnTypeProjectList)
            {
                FieldName = "seconds",
                IncludeInSource = true,
            });
            restReturnTypeProjectList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf4.FieldNo, restReturnTypeProjectList)
            {
                FieldName = "cost",
                IncludeInSource = true,
            });
            restReturnTypeProjectList.ReturnTypeFields.Add(new RestReturnTypeField(restReturnTypeProjectList)
            {
                FieldName = "tags",
                IncludeInSource = true,
            });
            restReturnTypeProjectList.ReturnTypeFields.Add(new RestReturnTypeField(restReturnTypeProjectList)
            {
                FieldName = "budget_type",
                IncludeInSource = false,
            });
            RestReturnType restReturnTypeUserList = new RestReturnType(restProvider)
            {
                ReturnTypeName = "Users List",
                ReturnType = ReturnFormat.json,
            };
            restReturnTypeUserList.ReturnTypeFields.Add(new RestReturnTypeField(restReturnTypeUserList)
            {
                FieldName = "id",
                IncludeInSource = true,
            });
            restReturnTypeUserList.ReturnTypeFields.Add(new RestReturnTypeField(restReturnTypeUserList)
            {
                FieldName = "email",
                IncludeInSource = true,
            });
            restReturnTypeUserList.ReturnTypeFields.Add(new RestReturnTypeField(restReturnTypeUserList)
            {
                FieldName = "name",
                IncludeInSource = true,
            });
            restReturnTypeUserList.ReturnTypeFields.Add(new RestReturnTypeField(restReturnTypeUserList)
            {
                FieldName = "user_level",
                IncludeInSource = true,
            });
            restReturnTypeUserList.ReturnTypeFields.Add(new RestReturnTypeField(restReturnTypeUserList)
            {
                FieldName = "time_zone",
                IncludeInSource = true,
            });
            restReturnTypeUserList.ReturnTypeFields.Add(new RestReturnTypeField(restReturnTypeUserList)
            {
                FieldName = "account_id",
                IncludeInSource = true,
            });
            restReturnTypeUserList.ReturnTypeFields.Add(new RestReturnTypeField(restReturnTypeUserList)
            {
                FieldName = "updated_at",
                IncludeInSource = true,
            });
            restReturnTypeUserList.ReturnTypeFields.Add(new RestReturnTypeField(restReturnTypeUserList)
            {
                FieldName = "active",
                IncludeInSource = true,
            });
            restReturnTypeUserList.ReturnTypeFields.Add(new RestReturnTypeField(restReturnTypeUserList)
            {
                FieldName = "deleted",
                IncludeInSource = true,
            });
            restReturnTypeUserList.ReturnTypeFields.Add(new RestReturnTypeField(restReturnTypeUserList)
            {
                FieldName = "hide_hourly_rate",
                IncludeInSource = true,
            });
            RestReturnTypeField rrtf6 = new RestReturnTypeField(restReturnTypeUserList)
            {
                FieldName = "avatar",
            };
            restReturnTypeUserList.ReturnTypeFields.Add(rrtf6);
            restReturnTypeUserList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf6.FieldNo, restReturnTypeUserList)
            {
                FieldName = "large_retina",
                IncludeInSource = true,
            });
            restReturnTypeUserList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf6.FieldNo, restReturnTypeUserList)
            {
                FieldName = "large",
                IncludeInSource = true,
            });
            restReturnTypeUserList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf6.FieldNo, restReturnTypeUserList)
            {
                FieldName = "medium_retina",
                IncludeInSource = true,
            });
            restReturnTypeUserList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf6.FieldNo, restReturnTypeUserList)
            {
                FieldName = "medium",
                IncludeInSource = true,
            });
            restReturnTypeUserList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf6.FieldNo, restReturnTypeUserList)
            {
                FieldName = "timeline",
                IncludeInSource = true,
            });

            RestReturnType restReturnTypeEventList = new RestReturnType(restProvider)
            {
                ReturnTypeName = "Events List",
                ReturnType = ReturnFormat.json,
            };
            restReturnTypeEventList.ReturnTypeFields.Add(new RestReturnTypeField(restReturnTypeEventList)
            {
                FieldName = "id",
                IncludeInSource = true,
            });
            RestReturnTypeField rrtf7 = new RestReturnTypeField(restReturnTypeEventList)
            {
                FieldName = "user",
            };
            restReturnTypeEventList.ReturnTypeFields.Add(rrtf7);
            restReturnTypeEventList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf7.FieldNo, restReturnTypeEventList)
            {
                FieldName = "id",
                IncludeInSource = true,
            });
            restReturnTypeEventList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf7.FieldNo, restReturnTypeEventList)
            {
                FieldName = "email",
                IncludeInSource = true,
            });
            restReturnTypeEventList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf7.FieldNo, restReturnTypeEventList)
            {
                FieldName = "name",
                IncludeInSource = true,
            });
            restReturnTypeEventList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf7.FieldNo, restReturnTypeEventList)
            {
                FieldName = "user_level",
                IncludeInSource = true,
            });
            restReturnTypeEventList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf7.FieldNo, restReturnTypeEventList)
            {
                FieldName = "active",
                IncludeInSource = true,
            });
            RestReturnTypeField rrtf8 = new RestReturnTypeField(restReturnTypeEventList)
            {
                FieldName = "project",
            };
            restReturnTypeEventList.ReturnTypeFields.Add(rrtf8);
            restReturnTypeEventList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf8.FieldNo, restReturnTypeEventList)
            {
                FieldName = "id",
                IncludeInSource = true,
            });
            restReturnTypeEventList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf8.FieldNo, restReturnTypeEventList)
            {
                FieldName = "active",
                IncludeInSource = true,
            });
            restReturnTypeEventList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf8.FieldNo, restReturnTypeEventList)
            {
                FieldName = "budget",
                IncludeInSource = true,
            });
            RestReturnTypeField rrtf9 = new RestReturnTypeField(rrtf8.FieldNo, restReturnTypeEventList)
            {
                FieldName = "client",
            };
            restReturnTypeEventList.ReturnTypeFields.Add(rrtf9);
            restReturnTypeEventList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf9.FieldNo, restReturnTypeEventList)
            {
                FieldName = "id",
                IncludeInSource = true,
            });
            restReturnTypeEventList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf9.FieldNo, restReturnTypeEventList)
            {
                FieldName = "name",
                IncludeInSource = true,
            });
            restReturnTypeEventList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf9.FieldNo, restReturnTypeEventList)
            {
                FieldName = "archived",
                IncludeInSource = true,
            });
            restReturnTypeEventList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf8.FieldNo, restReturnTypeEventList)
            {
                FieldName = "hour_rate",
                IncludeInSource = true,
            });
            restReturnTypeEventList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf8.FieldNo, restReturnTypeEventList)
            {
                FieldName = "color",
                IncludeInSource = true,
            });
            restReturnTypeEventList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf8.FieldNo, restReturnTypeEventList)
            {
                FieldName = "name",
                IncludeInSource = true,
            });
            restReturnTypeEventList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf8.FieldNo, restReturnTypeEventList)
            {
                FieldName = "rate_type",
                IncludeInSource = true,
            });
            restReturnTypeEventList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf8.FieldNo, restReturnTypeEventList)
            {
                FieldName = "billable",
                IncludeInSource = true,
            });
            restReturnTypeEventList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf8.FieldNo, restReturnTypeEventList)
            {
                FieldName = "updated_at",
                IncludeInSource = true,
            });
            RestReturnTypeField rrtf10 = new RestReturnTypeField(restReturnTypeEventList)
            {
                FieldName = "duration",
            };
            restReturnTypeEventList.ReturnTypeFields.Add(rrtf10);
            restReturnTypeEventList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf10.FieldNo, restReturnTypeEventList)
            {
                FieldName = "total_minutes",
                IncludeInSource = true,
            });
            restReturnTypeEventList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf10.FieldNo, restReturnTypeEventList)
            {
                FieldName = "hours_minutes",
                IncludeInSource = true,
            });
            restReturnTypeEventList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf10.FieldNo, restReturnTypeEventList)
            {
                FieldName = "minutes",
                IncludeInSource = true,
            });
            restReturnTypeEventList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf10.FieldNo, restReturnTypeEventList)
            {
                FieldName = "hours",
                IncludeInSource = true,
            });
            restReturnTypeEventList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf10.FieldNo, restReturnTypeEventList)
            {
                FieldName = "formatted",
                IncludeInSource = true,
            });
            RestReturnTypeField rrtf11 = new RestReturnTypeField(restReturnTypeEventList)
            {
                FieldName = "estimated_duration",
            };
            restReturnTypeEventList.ReturnTypeFields.Add(rrtf11);
            restReturnTypeEventList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf11.FieldNo, restReturnTypeEventList)
            {
                FieldName = "total_minutes",
                IncludeInSource = true,
            });
            restReturnTypeEventList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf11.FieldNo, restReturnTypeEventList)
            {
                FieldName = "hours_minutes",
                IncludeInSource = true,
            });
            restReturnTypeEventList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf11.FieldNo, restReturnTypeEventList)
            {
                FieldName = "minutes",
                IncludeInSource = true,
            });
            restReturnTypeEventList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf11.FieldNo, restReturnTypeEventList)
            {
                FieldName = "hours",
                IncludeInSource = true,
            });
            restReturnTypeEventList.ReturnTypeFields.Add(new RestReturnTypeField(rrtf11.FieldNo, restReturnTypeEventList)
            {
                FieldName = "formatted",
                IncludeInSource = true,
            });
            restReturnTypeEventList.ReturnTypeFields.Add(new RestReturnTypeField(restReturnTypeEventList)
            {
                FieldName = "day",
                IncludeInSource = true,
            });
            restReturnTypeEventList.ReturnTypeFields.Add(new RestReturnTypeField(restReturnTypeEventList)
            {
                FieldName = "days_count",
                IncludeInSource = true,
            });
            restReturnTypeEventList.ReturnTypeFields.Add(new RestReturnTypeField(restReturnTypeEventList)
            {
                FieldName = "cost",
                IncludeInSource = true,
            });
            restReturnTypeEventList.ReturnTypeFields.Add(new RestReturnTypeField(restReturnTypeEventList)
            {
                FieldName = "estimated_cost",
                IncludeInSource = true,
            });
            restReturnTypeEventList.ReturnTypeFields.Add(new RestReturnTypeField(restReturnTypeEventList)
            {
                FieldName = "hourly_rate",
                IncludeInSource = true,
            });
            restReturnTypeEventList.ReturnTypeFields.Add(new RestReturnTypeField(restReturnTypeEventList)
            {
                FieldName = "note",
                IncludeInSource = true,
            });
            restReturnTypeEventList.ReturnTypeFields.Add(new RestReturnTypeField(restReturnTypeEventList)
            {
                FieldName = "sequence",
                IncludeInSource = true,
            });
            restReturnTypeEventList.ReturnTypeFields.Add(new RestReturnTypeField(restReturnTypeEventList)
            {
                FieldName = "estimated",
                IncludeInSource = true,
            });
            restReturnTypeEventList.ReturnTypeFields.Add(new RestReturnTypeField(restReturnTypeEventList)
            {
                FieldName = "updated_at",
                IncludeInSource = true,
            });

            //Lists End here....................

            RestMethod restMethodGetClients = new RestMethod(restProvider)
            {
                MethodBody = String.Empty,
                MethodContentType = "application/json",
                MethodName = "Get Clients",
                MethodUrl = "https://api.timelyapp.com/1.0/{accountid}/clients",
                RestReturnType = restReturnTypeClientList,
                MethodVerb = "GET",
                ShowAsSource = true,
                MethodAccepts = "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml"
            };
            restProvider.ProviderMethods.Add(restMethodGetClients);
            restMethodGetClients.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodGetClients,
                RestParameter = restParameterAccountId
            });
            restMethodGetClients.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodGetClients,
                RestParameter = restParameterAuthenticationKey
            });

            RestMethod restMethodGetProjects = new RestMethod(restProvider)
            {
                MethodBody = String.Empty,
                MethodContentType = "application/json",
                MethodName = "Get Projects",
                MethodUrl = "https://api.timelyapp.com/1.0/{accountid}/projects",
                RestReturnType = restReturnTypeProjectList,
                MethodVerb = "GET",
                ShowAsSource = true,
                MethodAccepts = "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml"
            };
            restProvider.ProviderMethods.Add(restMethodGetProjects);
            restMethodGetProjects.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodGetProjects,
                RestParameter = restParameterAccountId
            });
            restMethodGetProjects.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodGetProjects,
                RestParameter = restParameterAuthenticationKey
            });

            RestMethod restMethodGetUsers = new RestMethod(restProvider)
            {
                MethodBody = String.Empty,
                MethodContentType = "application/json",
                MethodName = "Get Users",
                MethodUrl = "https://api.timelyapp.com/1.0/{accountid}/users",
                RestReturnType = restReturnTypeUserList,
                MethodVerb = "GET",
                ShowAsSource = true,
                MethodAccepts = "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml"
            };
            restProvider.ProviderMethods.Add(restMethodGetUsers);
            restMethodGetUsers.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodGetUsers,
                RestParameter = restParameterAccountId
            });
            restMethodGetUsers.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodGetUsers,
                RestParameter = restParameterAuthenticationKey
            });

            RestMethod restMethodGetEventsOfUser = new RestMethod(restProvider)
            {
                MethodBody = String.Empty,
                MethodContentType = "application/json",
                MethodName = "Get all events of user",
                MethodUrl = "https://api.timelyapp.com/1.0/{accountid}/users/{user_id}/events",
                RestReturnType = restReturnTypeEventList,
                MethodVerb = "GET",
                ShowAsSource = true,
                MethodAccepts = "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml",
            };
            restProvider.ProviderMethods.Add(restMethodGetEventsOfUser);
            restMethodGetEventsOfUser.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodGetEventsOfUser,
                RestParameter = restParameterAccountId
            });
            restMethodGetEventsOfUser.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodGetEventsOfUser,
                RestParameter = restParameterAuthenticationKey
            });
            restMethodGetEventsOfUser.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodGetEventsOfUser,
                RestParameter = restParameterUserId
            });

            RestMethod restMethodGetEventsOfProject = new RestMethod(restProvider)
            {
                MethodBody = String.Empty,
                MethodContentType = "application/json",
                MethodName = "Get all events of project",
                MethodUrl = "https://api.timelyapp.com/1.0/{accountid}/projects/{project_id}/events",
                RestReturnType = restReturnTypeEventList,
                MethodVerb = "GET",
                ShowAsSource = true,
                MethodAccepts = "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml",
            };
            restProvider.ProviderMethods.Add(restMethodGetEventsOfProject);
            restMethodGetEventsOfProject.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodGetEventsOfProject,
                RestParameter = restParameterAccountId
            });
            restMethodGetEventsOfProject.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodGetEventsOfProject,
                RestParameter = restParameterAuthenticationKey
            });
            restMethodGetEventsOfProject.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodGetEventsOfProject,
                RestParameter = restParameterProjectId
            });

            RestMethod restMethodGetEvents = new RestMethod(restProvider)
            {
                MethodBody = String.Empty,
                MethodContentType = "application/json",
                MethodName = "Get all the events of active projects present in user account",
                MethodUrl = "https://api.timelyapp.com/1.0/{accountid}/events",
                RestReturnType = restReturnTypeEventList,
                MethodVerb = "GET",
                ShowAsSource = true,
                MethodAccepts = "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml",
            };
            restProvider.ProviderMethods.Add(restMethodGetEvents);
            restMethodGetEvents.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodGetEvents,
                RestParameter = restParameterAccountId
            });
            restMethodGetEvents.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodGetEvents,
                RestParameter = restParameterAuthenticationKey
            });

            var ss = new Dictionary<string, object>()
                {
                        {
                            "project" ,
                            new Dictionary<string, object>()
                            {
                                { "name", "{name}" },
                                { "color", "{color}" },
                                { "billable", false },
                                { "budget", 0 },
                                { "hour_rate", "{project_hour_rate}" },
                                { "client_id", "{client_id}" },
                                { "rate_type", "{rate_type}" },
                                {
                                    "users",
                                    new List<Dictionary<string, object>>()
                                    {
                                        new Dictionary<string, object>()
                                        {
                                            {"user_id","{user_id}" },
                                            {"hour_rate", "{hour_rate}" }
                                        }
                                    }
                                }
                            }
                        }
                    };

            RestMethod restMethodCreateProject = new RestMethod(restProvider)
            {
                MethodBody = Newtonsoft.Json.JsonConvert.SerializeObject(ss),
                MethodContentType = "application/json",
                MethodName = "Create Project",
                MethodUrl = "https://api.timelyapp.com/1.0/{accountid}/projects",
                RestReturnType = restReturnTypeProjectList,
                MethodVerb = "POST",
                ShowAsSource = false,
                ShowAsDestination = true,
                MethodAccepts = "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml",
            };
            restProvider.ProviderMethods.Add(restMethodCreateProject);
            restMethodCreateProject.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodCreateProject,
                RestParameter = restParameterAccountId
            });
            restMethodCreateProject.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodCreateProject,
                RestParameter = restParameterAuthenticationKey
            });

            var cc = new Dictionary<string, object>
                {
                        {
                            "client" ,
                            new Dictionary<string, object>()
                            {
                                { "name", "{name}" },
                                { "color", "{color}" },
                                { "archived", "{archived}" }
                            }
                        }
                    };

            RestMethod restMethodCreateClient = new RestMethod(restProvider)
            {
                MethodBody = Newtonsoft.Json.JsonConvert.SerializeObject(cc),
                MethodContentType = "application/json",
                MethodName = "Create Client",
                MethodUrl = "https://api.timelyapp.com/1.0/{accountid}/clients",
                RestReturnType = restReturnTypeClientList,
                MethodVerb = "POST",
                ShowAsSource = false,
                ShowAsDestination = true,
                MethodAccepts = "application/json",
            };
            restProvider.ProviderMethods.Add(restMethodCreateClient);
            restMethodCreateClient.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodCreateClient,
                RestParameter = restParameterAccountId
            });
            restMethodCreateClient.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodCreateClient,
                RestParameter = restParameterAuthenticationKey
            });

            var uu = new Dictionary<string, object>()
                {
                    {
                        "user",
                        new Dictionary<string, object>()
                        {
                            { "name", "{name}" },
                            { "email", "{email}" },
                            { "user_level", "{user_level}" },
                            {
                                "projects" ,
                                new Dictionary<string, object>()
                                {
                                    { "id", "{project_id}" },
                                    { "hour_rate", "{hour_rate}" }
                                }
                            }
                        }
                    }
                };

            RestMethod restMethodCreateUser = new RestMethod(restProvider)
            {
                MethodBody = Newtonsoft.Json.JsonConvert.SerializeObject(uu),
                MethodContentType = "application/json",
                MethodName = "Create User",
                MethodUrl = "https://api.timelyapp.com/1.0/{accountid}/users",
                RestReturnType = restReturnTypeUserList,
                MethodVerb = "POST",
                ShowAsSource = false,
                ShowAsDestination = true,
                MethodAccepts = "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml",
            };
            restProvider.ProviderMethods.Add(restMethodCreateUser);
            restMethodCreateUser.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodCreateUser,
                RestParameter = restParameterAccountId
            });
            restMethodCreateUser.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodCreateUser,
                RestParameter = restParameterAuthenticationKey
            });

            var ee = new Dictionary<string, object>()
            {
                {
                    "event",
                    new Dictionary<string, object>()
                    {
                        { "day", "{day}" },
                        { "minutes", "{minutes}" },
                        { "hours", "{hours}" },
                        { "estimated_minutes", "{estimated_minutes}" },
                        { "estimated_hours", "{estimated_hours}" },
                        { "note", "{note}" }
                    }
                }
            };

            RestMethod restMethodCreateEvent = new RestMethod(restProvider)
            {
                MethodBody = Newtonsoft.Json.JsonConvert.SerializeObject(ee),
                MethodContentType = "application/json",
                MethodName = "Create Event for Logged In User",
                MethodUrl = "https://api.timelyapp.com/1.0/{accountid}/events",
                RestReturnType = restReturnTypeEventList,
                MethodVerb = "POST",
                ShowAsSource = false,
                ShowAsDestination = true,
                MethodAccepts = "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml",
            };
            restProvider.ProviderMethods.Add(restMethodCreateEvent);
            restMethodCreateEvent.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodCreateEvent,
                RestParameter = restParameterAccountId
            });
            restMethodCreateEvent.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodCreateEvent,
                RestParameter = restParameterAuthenticationKey
            });

            var aa = new Dictionary<string, object>()
            {
                {
                    "event",
                    new Dictionary<string, object>()
                    {
                        { "day", "{day}" },
                        { "minutes", "{minutes}" },
                        { "hours", "{hours}" },
                        { "estimated_minutes", "{estimated_minutes}" },
                        { "estimated_hours", "{estimated_hours}" },
                        { "note", "{note}" }
                    }
                }
            };

            RestMethod restMethodCreateEventForProject = new RestMethod(restProvider)
            {
                MethodBody = Newtonsoft.Json.JsonConvert.SerializeObject(aa),
                MethodContentType = "application/json",
                MethodName = "Loggedin user creating event for a project",
                MethodUrl = "https://api.timelyapp.com/1.0/{accountid}/projects/{project_id}/events",
                RestReturnType = restReturnTypeEventList,
                MethodVerb = "POST",
                ShowAsSource = false,
                ShowAsDestination = true,
                MethodAccepts = "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml",
            };
            restProvider.ProviderMethods.Add(restMethodCreateEventForProject);
            restMethodCreateEventForProject.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodCreateEventForProject,
                RestParameter = restParameterAccountId
            });
            restMethodCreateEventForProject.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodCreateEventForProject,
                RestParameter = restParameterAuthenticationKey
            });
            restMethodCreateEventForProject.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodCreateEventForProject,
                RestParameter = restParameterProjectId
            });

            var bb = new Dictionary<string, object>()
            {
                {
                    "event",
                    new Dictionary<string, object>()
                    {
                        { "day", "{day}" },
                        { "minutes", "{minutes}" },
                        { "hours", "{hours}" },
                        { "estimated_minutes", "{estimated_minutes}" },
                        { "estimated_hours", "{estimated_hours}" },
                        { "note", "{note}" },
                        { "project_id", "{project_id}" },
                        { "user_id", "{user_id}" },
                    }
                }
            };

            RestMethod restMethodCreateEventForUser = new RestMethod(restProvider)
            {
                MethodBody = Newtonsoft.Json.JsonConvert.SerializeObject(bb),
                MethodContentType = "application/json",
                MethodName = "Loggedin user creating event for another user",
                MethodUrl = "https://api.timelyapp.com/1.0/{accountid}/users/{user_id}/events",
                RestReturnType = restReturnTypeEventList,
                MethodVerb = "POST",
                ShowAsSource = false,
                ShowAsDestination = true,
                MethodAccepts = "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml",
            };
            restProvider.ProviderMethods.Add(restMethodCreateEventForUser);
            restMethodCreateEventForUser.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodCreateEventForUser,
                RestParameter = restParameterAccountId
            });
            restMethodCreateEventForUser.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodCreateEventForUser,
                RestParameter = restParameterAuthenticationKey
            });
            restMethodCreateEventForUser.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodCreateEventForUser,
                RestParameter = restParameterUserId
            });

            RestMethod restMethodUpdateClient = new RestMethod(restProvider)
            {
                MethodBody = Newtonsoft.Json.JsonConvert.SerializeObject(cc),
                MethodContentType = "application/json",
                MethodName = "Update Client",
                MethodUrl = "https://api.timelyapp.com/1.0/{accountid}/clients/{client_id}",
                RestReturnType = restReturnTypeClientList,
                MethodVerb = "PUT",
                ShowAsSource = false,
                ShowAsDestination = true,
                MethodAccepts = "application/json",
            };
            restProvider.ProviderMethods.Add(restMethodUpdateClient);
            restMethodUpdateClient.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodUpdateClient,
                RestParameter = restParameterAccountId
            });
            restMethodUpdateClient.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodUpdateClient,
                RestParameter = restParameterAuthenticationKey
            });
            restMethodUpdateClient.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodUpdateClient,
                RestParameter = restParameterClientId
            });

            RestMethod restMethodUpdateProject = new RestMethod(restProvider)
            {
                MethodBody = Newtonsoft.Json.JsonConvert.SerializeObject(ss),
                MethodContentType = "application/json",
                MethodName = "Update Project",
                MethodUrl = "https://api.timelyapp.com/1.0/{accountid}/projects/{project_id}",
                RestReturnType = restReturnTypeProjectList,
                MethodVerb = "PUT",
                ShowAsSource = false,
                ShowAsDestination = true,
                MethodAccepts = "application/json",
            };
            restProvider.ProviderMethods.Add(restMethodUpdateProject);
            restMethodUpdateProject.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodUpdateProject,
                RestParameter = restParameterAccountId
            });
            restMethodUpdateProject.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodUpdateProject,
                RestParameter = restParameterAuthenticationKey
            });
            restMethodUpdateProject.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodUpdateProject,
                RestParameter = restParameterProjectId
            });

            var ddd = new Dictionary<string, object>()
                {
                    {
                        "user",
                        new Dictionary<string, object>()
                        {
                            { "name", "{name}" },
                            { "email", "{email}" },
                            { "time_zone", "{time_zone}" },
                            { "user_level", "{user_level}" },
                            {
                                "projects" ,
                                new Dictionary<string, object>()
                                {
                                    { "id", "{project_id}" },
                                    { "hour_rate", "{hour_rate}" }
                                }
                            }
                        }
                    }
                };

            RestMethod restMethodUpdateUser = new RestMethod(restProvider)
            {
                MethodBody = Newtonsoft.Json.JsonConvert.SerializeObject(ddd),
                MethodContentType = "application/json",
                MethodName = "Update User",
                MethodUrl = "https://api.timelyapp.com/1.0/{accountid}/users/{user_id}",
                RestReturnType = restReturnTypeUserList,
                MethodVerb = "PUT",
                ShowAsSource = false,
                ShowAsDestination = true,
                MethodAccepts = "application/json",
            };
            restProvider.ProviderMethods.Add(restMethodUpdateUser );
            restMethodUpdateUser.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodUpdateUser,
                RestParameter = restParameterAccountId
            });
            restMethodUpdateUser.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodUpdateUser,
                RestParameter = restParameterAuthenticationKey
            });
            restMethodUpdateUser.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodUpdateUser,
                RestParameter = restParameterUserId
            });

            RestMethod restMethodUpdateEvent = new RestMethod(restProvider)
            {
                MethodBody = Newtonsoft.Json.JsonConvert.SerializeObject(ee),
                MethodContentType = "application/json",
                MethodName = "Update Event",
                MethodUrl = "https://api.timelyapp.com/1.0/{accountid}/events/{event_id}",
                RestReturnType = restReturnTypeEventList,
                MethodVerb = "PUT",
                ShowAsSource = false,
                ShowAsDestination = true,
                MethodAccepts = "application/json",
            };
            restProvider.ProviderMethods.Add(restMethodUpdateEvent);
            restMethodUpdateEvent.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodUpdateEvent,
                RestParameter = restParameterAccountId
            });
            restMethodUpdateEvent.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodUpdateEvent,
                RestParameter = restParameterAuthenticationKey
            });
            restMethodUpdateEvent.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodUpdateEvent,
                RestParameter = restParameterEventId
            });

            RestMethod restMethodUpdateEventForProject = new RestMethod(restProvider)
            {
                MethodBody = Newtonsoft.Json.JsonConvert.SerializeObject(ee),
                MethodContentType = "application/json",
                MethodName = "Loggedin user updating details and project of his event",
                MethodUrl = "https://api.timelyapp.com/1.0/{accountid}/projects/{project_id}/events/{event_id}",
                RestReturnType = restReturnTypeEventList,
                MethodVerb = "PUT",
                ShowAsSource = false,
                ShowAsDestination = true,
                MethodAccepts = "application/json",
            };
            restProvider.ProviderMethods.Add(restMethodUpdateEventForProject);
            restMethodUpdateEventForProject.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodUpdateEventForProject,
                RestParameter = restParameterAccountId
            });
            restMethodUpdateEventForProject.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodUpdateEventForProject,
                RestParameter = restParameterAuthenticationKey
            });
            restMethodUpdateEventForProject.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodUpdateEventForProject,
                RestParameter = restParameterEventId
            });
            restMethodUpdateEventForProject.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodUpdateEventForProject,
                RestParameter = restParameterProjectId
            });

            RestMethod restMethodUpdateEventForUser = new RestMethod(restProvider)
            {
                MethodBody = Newtonsoft.Json.JsonConvert.SerializeObject(ee),
                MethodContentType = "application/json",
                MethodName = "Loggedin user updating details and user of an event",
                MethodUrl = "https://api.timelyapp.com/1.0/{accountid}/users/{user_id}/events/{event_id}",
                RestReturnType = restReturnTypeEventList,
                MethodVerb = "PUT",
                ShowAsSource = false,
                ShowAsDestination = true,
                MethodAccepts = "application/json",
            };
            restProvider.ProviderMethods.Add(restMethodUpdateEventForUser);
            restMethodUpdateEventForUser.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodUpdateEventForUser,
                RestParameter = restParameterAccountId
            });
            restMethodUpdateEventForUser.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodUpdateEventForUser,
                RestParameter = restParameterAuthenticationKey
            });
            restMethodUpdateEventForUser.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodUpdateEventForUser,
                RestParameter = restParameterEventId
            });
            restMethodUpdateEventForUser.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodUpdateEventForUser,
                RestParameter = restParameterUserId
            });

            // Delete Methods

            RestMethod restMethodDeleteProject = new RestMethod(restProvider)
            {
                MethodBody = String.Empty,
                MethodContentType = "application/json",
                MethodName = "Delete Project",
                MethodUrl = "https://api.timelyapp.com/1.0/{accountid}/projects/{project_id}",
                RestReturnType = restReturnTypeProjectList,
                MethodVerb = "DELETE",
                ShowAsSource = false,
                ShowAsDestination = true,
                MethodAccepts = "application/json",
            };
            restProvider.ProviderMethods.Add(restMethodDeleteProject);
            restMethodDeleteProject.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodDeleteProject,
                RestParameter = restParameterAccountId
            });
            restMethodDeleteProject.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodDeleteProject,
                RestParameter = restParameterAuthenticationKey
            });
            restMethodDeleteProject.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodDeleteProject,
                RestParameter = restParameterProjectId
            });

            RestMethod restMethodDeleteUser = new RestMethod(restProvider)
            {
                MethodBody = String.Empty,
                MethodContentType = "application/json",
                MethodName = "Delete User",
                MethodUrl = "https://api.timelyapp.com/1.0/{accountid}/users/{user_id}",
                RestReturnType = restReturnTypeUserList,
                MethodVerb = "DELETE",
                ShowAsSource = false,
                ShowAsDestination = true,
                MethodAccepts = "application/json",
            };
            restProvider.ProviderMethods.Add(restMethodDeleteUser);
            restMethodDeleteUser.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodDeleteUser,
                RestParameter = restParameterAccountId
            });
            restMethodDeleteUser.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodDeleteUser,
                RestParameter = restParameterAuthenticationKey
            });
            restMethodDeleteUser.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodDeleteUser,
                RestParameter = restParameterUserId
            });

            RestMethod restMethodDeleteEvent = new RestMethod(restProvider)
            {
                MethodBody = String.Empty,
                MethodContentType = "application/json",
                MethodName = "Delete Event",
                MethodUrl = "https://api.timelyapp.com/1.0/{accountid}/events/{event_id}",
                RestReturnType = restReturnTypeEventList,
                MethodVerb = "DELETE",
                ShowAsSource = false,
                ShowAsDestination = true,
                MethodAccepts = "application/json",
            };
            restProvider.ProviderMethods.Add(restMethodDeleteEvent);
            restMethodDeleteEvent.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodDeleteEvent,
                RestParameter = restParameterAccountId
            });
            restMethodDeleteEvent.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodDeleteEvent,
                RestParameter = restParameterAuthenticationKey
            });
            restMethodDeleteEvent.RestMethodParameters.Add(new RestMethodParameter()
            {
                RestMethod = restMethodDeleteEvent,
                RestParameter = restParameterEventId
            });

            restMethodCreateProject.MethodFields.Add(new RestMethodField(restMethodCreateProject)
            {
                FieldName = "name",
                DisplayName = "Project Name",
                IsRequired = true,
                Sequence = 0,
            });
            restMethodCreateProject.MethodFields.Add(new RestMethodField(restMethodCreateProject)
            {
                FieldName = "color",
                DisplayName = "Project Display Color",
                DefaultValue = "c697c0",
                IsRequired = true,
                Sequence = 1,
            });
            restMethodCreateProject.MethodFields.Add(new RestMethodField(restMethodCreateProject)
            {
                FieldName = "billable",
                DisplayName = "Billable",
                DefaultValue = "false",
                Sequence = 2,
            });
            restMethodCreateProject.MethodFields.Add(new RestMethodField(restMethodCreateProject)
            {
                FieldName = "budget",
                DisplayName = "Budget",
                DefaultValue = "0",
                Sequence = 3,
            });
            restMethodCreateProject.MethodFields.Add(new RestMethodField(restMethodCreateProject)
            {
                FieldName = "project_hour_rate",
                DisplayName = "Project Hourly Rate",
                Sequence = 4,
            });
            restMethodCreateProject.MethodFields.Add(new RestMethodField(restMethodCreateProject)
            {
                FieldName = "client_id",
                DisplayName = "Client Id",
                IsRequired = true,
                Sequence = 5,
            });
            restMethodCreateProject.MethodFields.Add(new RestMethodField(restMethodCreateProject)
            {
                FieldName = "rate_type",
                DisplayName = "Rate Type",
                Sequence = 6,
            });
            restMethodCreateProject.MethodFields.Add(new RestMethodField(restMethodCreateProject)
            {
                FieldName = "user_id",
                DisplayName = "User Id",
                IsRequired = true,
                Sequence = 8,
            });
            restMethodCreateProject.MethodFields.Add(new RestMethodField(restMethodCreateProject)
            {
                FieldName = "hour_rate",
                DisplayName = "User Hourly Rate",
                Sequence = 9,
            });

            restMethodCreateClient.MethodFields.Add(new RestMethodField(restMethodCreateClient)
            {
                FieldName = "name",
                DisplayName = "Client Name",
                IsRequired = true,
                Sequence = 1,
            });
            restMethodCreateClient.MethodFields.Add(new RestMethodField(restMethodCreateClient)
            {
                FieldName = "color",
                DisplayName = "Client Display Color",
                Sequence = 2,
                DefaultValue = "c697c0",
            });
            restMethodCreateClient.MethodFields.Add(new RestMethodField(restMethodCreateClient)
            {
                FieldName = "archived",
                DisplayName = "Archived",
                Sequence = 3,
                DefaultValue = "false",
            });

            restMethodCreateEventForUser.MethodFields.Add(new RestMethodField(restMethodCreateEventForUser)
            {
                FieldName = "day",
                DisplayName = "Event Date",
                IsRequired = true,
                Sequence = 1,
            });
            restMethodCreateEventForUser.MethodFields.Add(new RestMethodField(restMethodCreateEventForUser)
            {
                FieldName = "minutes",
                DisplayName = "Event Minutes",
                DefaultValue = "0",
                Sequence = 2,
            });
            restMethodCreateEventForUser.MethodFields.Add(new RestMethodField(restMethodCreateEventForUser)
            {
                FieldName = "hours",
                DisplayName = "Event Hours",
                DefaultValue = "0",
                Sequence = 3,
            });
            restMethodCreateEventForUser.MethodFields.Add(new RestMethodField(restMethodCreateEventForUser)
            {
                FieldName = "estimated_minutes",
                DisplayName = "Estimated Minutes",
                DefaultValue = "0",
                Sequence = 4,
            });
            restMethodCreateEventForUser.MethodFields.Add(new RestMethodField(restMethodCreateEventForUser)
            {
                FieldName = "estimated_hours",
                DisplayName = "Estimated Hours",
                DefaultValue = "0",
                Sequence = 5,
            });
            restMethodCreateEventForUser.MethodFields.Add(new RestMethodField(restMethodCreateEventForUser)
            {
                FieldName = "note",
                DisplayName = "Note",
                DefaultValue = "",
                Sequence = 6,
            });
            restMethodCreateEventForUser.MethodFields.Add(new RestMethodField(restMethodCreateEventForUser)
            {
                FieldName = "project_id",
                DisplayName = "Project Id",
                DefaultValue = "",
                Sequence = 7,
            });
            restMethodCreateEventForUser.MethodFields.Add(new RestMethodField(restMethodCreateEventForUser)
            {
                FieldName = "user_id",
                DisplayName = "User Id",
                DefaultValue = "",
                Sequence = 8,
            });

            RestProviderGroup restProviderGroup1 = new RestProviderGroup(restProvider)
            {
                GroupName = "Lists",
            };
            restProvider.ProviderGroups.Add(restProviderGroup1);

            RestProviderGroup restProviderGroup2 = new RestProviderGroup(restProvider)
            {
                GroupName = "Create / Update / Delete Timely Entities",
            };
            restProvider.ProviderGroups.Add(restProviderGroup2);

            //Associations.............................
            restMethodGetClients.RestGroupMethodAssociations.Add(new RestGroupMethodAssociation(restProviderGroup1, restMethodGetClients));
            restMethodGetProjects.RestGroupMethodAssociations.Add(new RestGroupMethodAssociation(restProviderGroup1, restMethodGetProjects));
            restMethodGetUsers.RestGroupMethodAssociations.Add(new RestGroupMethodAssociation(restProviderGroup1, restMethodGetUsers));
            restMethodGetEvents.RestGroupMethodAssociations.Add(new RestGroupMethodAssociation(restProviderGroup1, restMethodGetEvents));
            restMethodGetEventsOfProject.RestGroupMethodAssociations.Add(new RestGroupMethodAssociation(restProviderGroup1, restMethodGetEventsOfProject));
            restMethodGetEventsOfUser.RestGroupMethodAssociations.Add(new RestGroupMethodAssociation(restProviderGroup1, restMethodGetEventsOfUser));

            restMethodCreateProject.RestGroupMethodAssociations.Add(new RestGroupMethodAssociation(restProviderGroup2, restMethodCreateProject));
            restMethodCreateClient.RestGroupMethodAssociations.Add(new RestGroupMethodAssociation(restProviderGroup2, restMethodCreateClient));
            restMethodCreateUser.RestGroupMethodAssociations.Add(new RestGroupMethodAssociation(restProviderGroup2, restMethodCreateUser));
            restMethodCreateEvent.RestGroupMethodAssociations.Add(new RestGroupMethodAssociation(restProviderGroup2, restMethodCreateEvent));
            restMethodCreateEventForProject.RestGroupMethodAssociations.Add(new RestGroupMethodAssociation(restProviderGroup2, restMethodCreateEventForProject));
            restMethodCreateEventForUser.RestGroupMethodAssociations.Add(new RestGroupMethodAssociation(restProviderGroup2, restMethodCreateEventForUser));

            restMethodUpdateClient.RestGroupMethodAssociations.Add(new RestGroupMethodAssociation(restProviderGroup2, restMethodUpdateClient));
            restMethodUpdateProject.RestGroupMethodAssociations.Add(new RestGroupMethodAssociation(restProviderGroup2, restMethodUpdateProject));
            restMethodUpdateUser.RestGroupMethodAssociations.Add(new RestGroupMethodAssociation(restProviderGroup2, restMethodUpdateUser));
            restMethodUpdateEvent.RestGroupMethodAssociations.Add(new RestGroupMethodAssociation(restProviderGroup2, restMethodUpdateEvent));
            restMethodUpdateEventForProject.RestGroupMethodAssociations.Add(new RestGroupMethodAssociation(restProviderGroup2, restMethodUpdateEventForProject));
            restMethodUpdateEventForUser.RestGroupMethodAssociations.Add(new RestGroupMethodAssociation(restProviderGroup2, restMethodUpdateEventForUser));

            restMethodDeleteProject.RestGroupMethodAssociations.Add(new RestGroupMethodAssociation(restProviderGroup2, restMethodDeleteProject));
            restMethodDeleteUser.RestGroupMethodAssociations.Add(new RestGroupMethodAssociation(restProviderGroup2, restMethodDeleteUser));
            restMethodDeleteEvent.RestGroupMethodAssociations.Add(new RestGroupMethodAssociation(restProviderGroup2, restMethodDeleteEvent));

            restProvider.Save();
        }
    }
}
