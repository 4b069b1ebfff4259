/*
 * Holds one registered server's names, description, owning group and attached data set.
 */
using System.Data;

internal sealed class RegisteredServer
{
  public ServerGroup Group;
  public string Name;
  public string ServerName;
  public string Description;
  public DataSet Data;
}
