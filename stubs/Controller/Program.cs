// STAND-IN for the radio-network controller (a device); see ControllerStandIn.cs.
using System;
using System.Threading;

namespace ControllerStandIn
{
    public static class Program
    {
        /// <summary>
        /// ControllerStandIn.exe port user password token [--xri] [--role ADMIN|MANAGER|ACCOUNTANT|MONITOR]
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length < 4)
            {
                Console.Error.WriteLine("usage: ControllerStandIn.exe port user password token [--xri] [--role ROLE]");
                return 2;
            }
            ControllerState state = new ControllerState(args[1], args[2], args[3]);
            state.SetSampleAlertsAlarms();
            for (int i = 4; i < args.Length; i++)
            {
                if (args[i] == "--xri")
                {
                    state.IsXri = true;
                }
                else if (args[i] == "--role" && i + 1 < args.Length)
                {
                    state.UserRole = (SytaDor.UserRole.UserRolesEnum)Enum.Parse(typeof(SytaDor.UserRole.UserRolesEnum), args[++i], true);
                }
            }
            ControllerStandIn controller = new ControllerStandIn(state);
            controller.Start(int.Parse(args[0]));
            Console.WriteLine("Controller stand-in listening on 127.0.0.1:{0}", controller.Port);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
