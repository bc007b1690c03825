/*
 * Holds one product's name, enum value and two key strings, with no logic.
 */
namespace HIPAABase.License
{
  public class IxreNixProduct
  {
    public string ProductName { get; set; }
    public IxreNixProductEnum IxreNixProductEnum { get; set; }
    public string PersistencyKey { get; set; }
    public string MasterTrailKey { get; set; }
  }
}
