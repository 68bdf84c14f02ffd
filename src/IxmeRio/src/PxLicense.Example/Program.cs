/// <summary>
/// Prints whether PxLicense.Util reports the system date as manipulated.
/// </summary>
class Program
{
    static void Main()
    {
        System.Console.WriteLine("Date manipulated: " + PxLicense.Util.WasDateManipulated());
    }
}
