// Stand-in for the Windows service control manager (System.ServiceProcess.ServiceController),
// which Mono implements only on Windows; ServerAdmin compiles it in when not built on Windows.
// A service is a key under HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\services, as installService
// writes it. Mono's registry lowercases key names, so the service's own name is the key's value
// "ServiceName". Start runs the key's ImagePath (program and arguments); the service is Running
// while the process whose id is recorded as "ProcessId" (by Start, or by the service itself when
// started otherwise) lives, Stopped otherwise.
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Microsoft.Win32;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        StartPending = 2,
        StopPending = 3,
        Running = 4,
        ContinuePending = 5,
        PausePending = 6,
        Paused = 7
    }

    public class TimeoutException : SystemException
    {
        public TimeoutException(string message) : base(message) { }
    }

    public class ServiceController
    {
        private const string ServicesKey = @"SYSTEM\CurrentControlSet\services";

        public ServiceController(string name)
        {
            ServiceName = name;
        }

        public string ServiceName { get; private set; }

        public static ServiceController[] GetServices()
        {
            using (RegistryKey services = Registry.LocalMachine.OpenSubKey(ServicesKey))
            {
                if (services == null)
                    return new ServiceController[0];
                return services.GetSubKeyNames()
                    .Select(key => new ServiceController(key).Value("ServiceName") as string)
                    .Where(name => name != null)
                    .Select(name => new ServiceController(name)).ToArray();
            }
        }

        public ServiceControllerStatus Status
        {
            get
            {
                object processId = Value("ProcessId");
                try
                {
                    return processId != null && !Process.GetProcessById(Convert.ToInt32(processId)).HasExited ? ServiceControllerStatus.Running : ServiceControllerStatus.Stopped;
                }
                catch (ArgumentException)
                {
                    return ServiceControllerStatus.Stopped;
                }
            }
        }

        public void Start()
        {
            string image = Convert.ToString(Value("ImagePath")).Trim();
            int end = image.StartsWith("\"") ? image.IndexOf('"', 1) + 1 : image.IndexOf(' ');
            if (end <= 0)
                end = image.Length;
            Process service = Process.Start(new ProcessStartInfo(image.Substring(0, end).Trim('"'), image.Substring(end).Trim()) { UseShellExecute = false });
            // The service records its id too, but Mono's registry keeps each process's own view of a key.
            Registry.SetValue(Key, "ProcessId", service.Id.ToString());
        }

        public void Stop()
        {
            Process.GetProcessById(Convert.ToInt32(Value("ProcessId"))).Kill();
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            DateTime end = DateTime.Now + timeout;
            while (Status != desiredStatus)
            {
                if (DateTime.Now > end)
                    throw new TimeoutException("Time out has expired and the operation has not been completed.");
                Thread.Sleep(100);
            }
        }

        public void Close()
        {
        }

        private string Key
        {
            get { return @"HKEY_LOCAL_MACHINE\" + ServicesKey + @"\" + ServiceName; }
        }

        private object Value(string name)
        {
            return Registry.GetValue(Key, name, null);
        }
    }
}
