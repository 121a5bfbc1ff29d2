// The device program: boots the app and reads commands from standard input, one a line,
// printing the screen after each.
using System;

namespace Device
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var home = "device-home";
            for (var i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--home")
                    home = args[i + 1];
            }
            var screen = Console.Out;
            using (var phone = Phone.Boot(home))
            {
                screen.WriteLine(phone.Screen());
                string line;
                while (!phone.Ended && (line = Console.ReadLine()) != null)
                {
                    if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#"))
                        continue;
                    if (line.Trim() == "quit")
                        break;
                    screen.WriteLine("> " + line.Trim());
                    screen.WriteLine(phone.Send(line));
                }
            }
            return 0;
        }
    }
}
