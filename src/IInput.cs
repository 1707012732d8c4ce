/*
 * Declares a contract for objects that carry a port and an IP address.
 */
namespace TscPrinter
{
  public interface IInput
  {
    int port { get; set; }
    string ip { get; set; }
  }
}
