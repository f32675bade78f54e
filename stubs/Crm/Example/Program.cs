/*
 * Plays Dynamics CRM for one plug-in (stands in for the CRM server raising plug-in events):
 *   mono CrmStub.Example.exe <plug-in assembly> <plug-in type> [unsecure configuration file]
 * A CRM 4 plug-in (Microsoft.Crm.Sdk.IPlugin) runs in the same pipeline as CRM 4 runs it: created
 * with its configuration, handed a CRM 4 context (message, caller origin the application, the image
 * PostImage as a dynamic entity with its key, a CRM 4 service over the organization).
 * The organization holds account, the change master table eones_change_master with one row that
 * tracks account creates and updates of the field name under map MAP1, and the change table
 * eones_ch_account. The plug-in is registered on Create and Update of account as the CRM
 * connector registers it (post-operation, asynchronous, image PelroTecImage); the example creates
 * an account, updates its name, then updates only its phone, and prints the plug-in's trace and
 * the records of each table after every event.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Xrm.Sdk;

namespace CrmStub.Example
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: CrmStub.Example.exe <plug-in assembly> <plug-in type> [unsecure configuration file]");
                return 2;
            }
            Type type = Assembly.LoadFrom(args[0]).GetType(args[1], true);
            string config = args.Length > 2 ? File.ReadAllText(args[2]) : null;

            var crm = new OrganizationService { TraceWriter = Console.Out };
            crm.DefineEntity("account", "name");
            crm.DefineEntity("eones_change_master", "eones_name");
            crm.DefineEntity("eones_ch_account", "eones_account");
            crm.Create(new Entity("eones_change_master")
            {
                ["eones_name"] = "account changes", ["eones_entity"] = "account", ["eones_map"] = "MAP1",
                ["eones_iscreate"] = true, ["eones_isupdate"] = true, ["eones_fieldfilter"] = "name"
            });
            bool crm4 = typeof(Microsoft.Crm.Sdk.IPlugin).IsAssignableFrom(type);
            foreach (string message in new[] { "Create", "Update" })
                if (crm4)
                    crm.RegisterStep(new Crm4Step((Microsoft.Crm.Sdk.IPlugin)Activator.CreateInstance(type, config)), message, "account", 40, true, "PostImage");
                else
                    crm.RegisterStep(type, config, message, "account", 40, true);
            Console.WriteLine("Registered {0} on Create and Update of account (post-operation, asynchronous)", type.FullName);

            Guid id = Raise(crm, "Create account 'Contoso'", () => crm.Create(new Entity("account") { ["name"] = "Contoso", ["telephone1"] = "555-0100" }));
            Raise(crm, "Update account name to 'Contoso Ltd'", () => { crm.Update(new Entity("account", id) { ["name"] = "Contoso Ltd" }); return id; });
            Raise(crm, "Update account telephone1 only", () => { crm.Update(new Entity("account", id) { ["telephone1"] = "555-0199" }); return id; });
            return 0;
        }

        /// <summary>A CRM 4 plug-in step: the CRM 4 context built from the step's context.</summary>
        class Crm4Step : IPlugin
        {
            readonly Microsoft.Crm.Sdk.IPlugin plugin;

            public Crm4Step(Microsoft.Crm.Sdk.IPlugin plugin)
            {
                this.plugin = plugin;
            }

            public void Execute(IServiceProvider services)
            {
                var context = (IPluginExecutionContext)services.GetService(typeof(IPluginExecutionContext));
                var factory = (IOrganizationServiceFactory)services.GetService(typeof(IOrganizationServiceFactory));
                var crm4 = new Microsoft.Crm.Sdk.PluginExecutionContext { MessageName = context.MessageName, CrmService = new Microsoft.Crm.Sdk.CrmService(factory.CreateOrganizationService(context.UserId)) };
                foreach (var image in context.PreEntityImages) crm4.PreEntityImages[image.Key] = Dynamic(image.Value);
                foreach (var image in context.PostEntityImages) crm4.PostEntityImages[image.Key] = Dynamic(image.Value);
                plugin.Execute(crm4);
            }

            static Microsoft.Crm.Sdk.DynamicEntity Dynamic(Entity record)
            {
                var entity = new Microsoft.Crm.Sdk.DynamicEntity(record.LogicalName);
                entity.Properties[record.LogicalName + "id"] = new Microsoft.Crm.Sdk.Key(record.Id);
                return entity;
            }
        }

        static Guid Raise(OrganizationService crm, string title, Func<Guid> operation)
        {
            Console.WriteLine();
            Console.WriteLine("== " + title);
            Guid id = Guid.Empty;
            try
            {
                id = operation();
            }
            catch (Exception ex)
            {
                Console.WriteLine("  operation rolled back: " + ex.Message);
            }
            foreach (string table in new[] { "account", "eones_ch_account" })
                foreach (Entity record in crm.Records(table))
                    Console.WriteLine("  {0}: {1}", table, string.Join(", ", record.Attributes
                        .Where(a => a.Key != "createdon" && a.Key != "modifiedon")
                        .Select(a => a.Key + "=" + (a.Value is OptionSetValue ? ((OptionSetValue)a.Value).Value.ToString() : a.Value is EntityReference ? ((EntityReference)a.Value).Id.ToString() : Convert.ToString(a.Value)))));
            return id;
        }
    }
}
