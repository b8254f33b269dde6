/*
 * Command names matched against incoming messages; ERROR only labels replies to unknown commands.
 */
namespace IxsaTix;


public class ConstCommand
{
    public const string GetPrinterList = "GetPrinterList";
    public const string SETTING = "SETTING";
    public const string PRINT = "PRINT";
    public const string PREVIEW = "PREVIEW";
    public const string ERROR = "ERROR";
}
