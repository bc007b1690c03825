/*
 * Derives from HelpBase; the private constructor blocks creation from outside.
 */
using HIPAABase;

namespace EDI_Exchange.Classes
{
  internal class HelpExchange : HelpBase
  {
    private HelpExchange() { }
  }
}
