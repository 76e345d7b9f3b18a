// Stand-in for the Small Basic EV3 extension (namespace SmallBasicEV3Extension), which drives a LEGO
// EV3 brick. The brick is a device and is not rebuilt: its sensors replay readings from the
// environment variables EV3_SENSOR1 to EV3_SENSOR4, and its motors keep counts from the commands
// that they are given. Every call into the brick is one tick of 10 ms of robot time.
using Microsoft.SmallBasic.Library;

namespace SmallBasicEV3Extension
{
	/// <summary>
	/// Motors A to D, named by letters in a text. B and C drive the wheels and turn freely; D works
	/// the gripper, which turns only between shut (0) and fully open (110 degrees).
	/// </summary>
	public static class Motor
	{
		private static readonly decimal[] count = new decimal[4];
		private static readonly decimal[] power = new decimal[4];
		private static decimal gripper;
		
		/// <summary>
		/// One tick of 10 ms, in which each running motor turns power / 10 degrees.
		/// </summary>
		internal static void Tick()
		{
			for (int motor = 0; motor < 4; motor++)
			{
				Turn(motor, power[motor] / 10);
			}
		}
		
		private static void Turn(int motor, decimal degrees)
		{
			if (motor == 3)
			{
				degrees = System.Math.Clamp(gripper + degrees, 0, 110) - gripper;
				gripper += degrees;
			}
			count[motor] += degrees;
		}
		
		private static int[] Motors(Primitive ports)
		{
			return System.Array.ConvertAll(ports.ToString().ToUpperInvariant().ToCharArray(), port => port - 'A');
		}
		
		public static void StartPower(Primitive ports, Primitive power)
		{
			Tick();
			foreach (int motor in Motors(ports))
			{
				Motor.power[motor] = power.Number;
			}
		}
		
		public static void StartSync(Primitive ports, Primitive power1, Primitive power2)
		{
			Tick();
			int[] motors = Motors(ports);
			power[motors[0]] = power1.Number;
			power[motors[1]] = power2.Number;
		}
		
		/// <summary>
		/// Turns each motor by degrees in the direction of power's sign, at once, then stands.
		/// </summary>
		public static void Move(Primitive ports, Primitive power, Primitive degrees, Primitive brake)
		{
			Tick();
			foreach (int motor in Motors(ports))
			{
				Turn(motor, System.Math.Sign(power.Number) * degrees.Number);
				Motor.power[motor] = 0;
			}
		}
		
		/// <summary>
		/// Turns the faster motor by degrees and the other in proportion to its power, at once, then
		/// both stand.
		/// </summary>
		public static void MoveSync(Primitive ports, Primitive power1, Primitive power2, Primitive degrees, Primitive brake)
		{
			Tick();
			int[] motors = Motors(ports);
			decimal faster = System.Math.Max(System.Math.Abs(power1.Number), System.Math.Abs(power2.Number));
			Turn(motors[0], degrees.Number * power1.Number / faster);
			Turn(motors[1], degrees.Number * power2.Number / faster);
			power[motors[0]] = 0;
			power[motors[1]] = 0;
		}
		
		public static void Stop(Primitive ports, Primitive brake)
		{
			Tick();
			foreach (int motor in Motors(ports))
			{
				power[motor] = 0;
			}
		}
		
		public static void ResetCount(Primitive ports)
		{
			Tick();
			foreach (int motor in Motors(ports))
			{
				count[motor] = 0;
			}
		}
		
		/// <summary>
		/// The whole degrees turned since the last reset.
		/// </summary>
		public static Primitive GetCount(Primitive port)
		{
			Tick();
			return new Primitive(decimal.Truncate(count[Motors(port)[0]]));
		}
		
		/// <summary>
		/// The power that the motor runs at; 0 while it stands, or while the gripper is run against
		/// either end and stalls there.
		/// </summary>
		public static Primitive GetSpeed(Primitive port)
		{
			Tick();
			int motor = Motors(port)[0];
			bool stalled = motor == 3 && ((gripper == 0 && power[motor] < 0) || (gripper == 110 && power[motor] > 0));
			return new Primitive(stalled ? 0 : power[motor]);
		}
	}
	
	/// <summary>
	/// Sensors on ports 1 to 4. Each read gives the port's next reading from EV3_SENSOR1 to
	/// EV3_SENSOR4: numbers separated by spaces, taken in turn and then again from the first.
	/// </summary>
	public static class Sensor
	{
		private static readonly Primitive[] mode = new Primitive[5];
		private static readonly string[][] readings = new string[5][];
		private static readonly int[] taken = new int[5];
		
		public static void SetMode(Primitive port, Primitive mode)
		{
			Motor.Tick();
			Sensor.mode[(int)port.Number] = mode;
		}
		
		public static Primitive ReadPercent(Primitive port)
		{
			return Next((int)port.Number);
		}
		
		public static Primitive ReadRawValue(Primitive port, Primitive index)
		{
			return Next((int)port.Number);
		}
		
		/// <summary>
		/// The port's next reading; its setting is read on the port's first read.
		/// </summary>
		private static Primitive Next(int port)
		{
			Motor.Tick();
			if (readings[port] == null)
			{
				string name = "EV3_SENSOR" + port;
				string value = System.Environment.GetEnvironmentVariable(name);
				if (string.IsNullOrWhiteSpace(value))
				{
					System.Console.Error.WriteLine(name + " is not set: it holds the readings of sensor port " + port + ".");
					System.Environment.Exit(1);
				}
				readings[port] = value.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
			}
			return readings[port][taken[port]++ % readings[port].Length];
		}
	}
	
	public static class LCD
	{
		/// <summary>
		/// Leaves earlier lines standing on standard output.
		/// </summary>
		public static void Clear()
		{
			Motor.Tick();
		}
		
		/// <summary>
		/// Writes the text as one line on standard output.
		/// </summary>
		public static void Text(Primitive color, Primitive x, Primitive y, Primitive font, Primitive text)
		{
			Motor.Tick();
			System.Console.WriteLine(text);
		}
	}
	
	/// <summary>
	/// A press is one line (Enter) on standard input.
	/// </summary>
	public static class Buttons
	{
		/// <summary>
		/// Has nothing to discard: a line typed earlier stays for the next wait.
		/// </summary>
		public static void Flush()
		{
			Motor.Tick();
		}
		
		/// <summary>
		/// Waits for a press; returns at once at the end of input.
		/// </summary>
		public static void Wait()
		{
			Motor.Tick();
			System.Console.ReadLine();
		}
	}
}
