/*
 * Pairs a text builder with the connection details it is built for.
 */
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using System.Text;

internal sealed class ConnectionInfoBuilder
{
  public StringBuilder Builder;
  public UIConnectionInfo ConnectionInfo;
}
