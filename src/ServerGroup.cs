/*
 * Holds a server group's name, settings and connection details next to its registered servers,
 * whose list starts empty.
 */
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using System.Collections.Generic;

internal sealed class ServerGroup
{
  public GroupSettings Settings;
  public string Name;
  public UIConnectionInfo ConnectionInfo;
  public IList<RegisteredServer> Servers;

  public ServerGroup()
  {
    this.Servers = new List<RegisteredServer>();
  }
}
