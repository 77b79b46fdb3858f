// The host program: builds the scene named on the command line (default Vehicleselect) and reads a
// player's commands from standard input until `quit` or the end of input.
Player.Run("load " + (args.Length > 0 ? args[0] : "Vehicleselect"));
string line;
while ((line = System.Console.ReadLine()) != null && Player.Run(line))
{
}
