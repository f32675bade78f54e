/*
 * Holds the per-user permission record for the connector, which is loaded and copied through
 * EntityBase serialisation.
 */
namespace lanleRa.PelroTec.Connectors.Nav
{
	using System;
	using System.Xml;
	using System.Xml.Linq;

	using lanleRa.PelroTec.Engine;


	public class MsNavConnectorPermission : ConnectorPermissionBase
	{
		public MsNavConnectorPermission()
		{
		}

		public MsNavConnectorPermission(User user, Connector connector)
		{
			this.User = user;
			this.Connector = connector;
		}

		public override void HandleDerivedSetup()
		{
		}

		public override bool CheckRequired()
		{
			throw new NotImplementedException();
		}

		public override ConnectorPermissionBase Get(User user, Connector connector)
		{
			// Hands EntityBase.Get a template carrying only the connector and user; the as cast
			// yields null if the result is another type.
			var instance = EntityBase.Get(typeof(MsNavConnectorPermission), new MsNavConnectorPermission() { Connector = connector, User = user }) as MsNavConnectorPermission;

			return instance;
		}

		public override void SyncConnectorPermissions()
		{
		}

		public override void MarkUnmarkConnectorPermissions(bool mark)
		{
		}

		public override void HandleCustomUserSecurity(User user)
		{
		}

		/// <summary>
		/// Serialises this permission to XML, resets every Id element holding a Guid to the empty
		/// Guid, and deserialises the result, so the copy carries none of the source's record ids
		/// and is attached to this permission's connector.
		/// </summary>
		public override ConnectorPermissionBase CopyConnectorPermission()
		{
			var node = XElement.Parse(Serialise());

			foreach (var n in node.DescendantNodes())
			{
				try
				{
					if (n.NodeType == XmlNodeType.Element)
					{
						var e = n as XElement;

						if (e != null && e.Name.LocalName == "Id")
						{
							try
							{
								// The Guid constructor throws on text that is not a Guid, so such
								// Id elements keep their value.
								new Guid(e.Value);
								e.Value = Guid.Empty.ToString();
							}
							catch
							{
							}
						}
					}
				}
				catch
				{
				}
			}

			var permission = EntityBase.Deserialise<MsNavConnectorPermission>(node.ToString());
			permission.Connector = Connector;
			return permission;
		}
	}
}
