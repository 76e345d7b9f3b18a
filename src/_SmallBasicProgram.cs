/// <summary>
/// Drives an EV3 robot along a fixed route. It first creeps forward while recording the lowest and
/// highest readings of the sensors on ports 2 and 3. After that it follows lines with a
/// proportional controller and counts crossings to reach numbered places. All state is held in
/// static fields that _Main and the helper routines share: line, sen1, sen2 and gotoline read the
/// calibration values, k and v, and gotoline also reads num, so calibration has to finish before
/// any line following. In the main loop, a counts the stops, and the port 4 reading decides whether
/// motor D is closed and an extra trip made; red counts those trips until the third one ends the
/// loop.
/// </summary>
internal sealed class _SmallBasicProgram
{
	static Microsoft.SmallBasic.Library.Primitive k;
	static Microsoft.SmallBasic.Library.Primitive min1;
	static Microsoft.SmallBasic.Library.Primitive max1;
	static Microsoft.SmallBasic.Library.Primitive min2;
	static Microsoft.SmallBasic.Library.Primitive max2;
	static Microsoft.SmallBasic.Library.Primitive i;
	static Microsoft.SmallBasic.Library.Primitive sun;
	static Microsoft.SmallBasic.Library.Primitive num;
	static Microsoft.SmallBasic.Library.Primitive a;
	static Microsoft.SmallBasic.Library.Primitive gray;
	static Microsoft.SmallBasic.Library.Primitive black;
	static Microsoft.SmallBasic.Library.Primitive col;
	static Microsoft.SmallBasic.Library.Primitive red;
	static Microsoft.SmallBasic.Library.Primitive go;
	static Microsoft.SmallBasic.Library.Primitive v;
	static Microsoft.SmallBasic.Library.Primitive num1;
	static Microsoft.SmallBasic.Library.Primitive w;
	static Microsoft.SmallBasic.Library.Primitive s1;
	static Microsoft.SmallBasic.Library.Primitive s2;
	static Microsoft.SmallBasic.Library.Primitive tosun;
	static Microsoft.SmallBasic.Library.Primitive u;
	static Microsoft.SmallBasic.Library.Primitive c;
	static Microsoft.SmallBasic.Library.Primitive lamp1;
	static Microsoft.SmallBasic.Library.Primitive lamp2;
	static Microsoft.SmallBasic.Library.Primitive lamp3;
	
	internal static void _Main()
	{
		Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.BeginProgram();
		// k is the gain that turns the sensor difference s1 - s2 into a power correction in line
		// and gotoline, and v (75, set below) is the base power that both drive motors share.
		k = 0.18;
		// Each min starts at 100 and each max at 0, the two ends of the percent range, so the
		// first calibration sample replaces all four.
		min1 = 100;
		max1 = 0;
		min2 = 100;
		max2 = 0;
		i = 0;
		sun = 2;
		num = 0;
		a = 0;
		gray = 0;
		// black is the percent reading at or below which the turn routines treat a sensor as being
		// over the line.
		black = 11;
		col = 0;
		red = 0;
		go = 0;
		v = 75;
		num1 = 0;
		w = 0;
		// Port 4 uses mode 2 and its raw value is later compared with 5; ports 2 and 3 use mode 0
		// and are read as percentages for line following.
		SmallBasicEV3Extension.Sensor.SetMode(4, 2);
		SmallBasicEV3Extension.Sensor.SetMode(2, 0);
		SmallBasicEV3Extension.Sensor.SetMode(3, 0);
		SmallBasicEV3Extension.Sensor.SetMode(1, 0);
		// This is the calibration pass: it drives straight at power 20 until the average of the B
		// and C counts reaches 210. The counts are not reset first, so the distance is measured
		// from whatever B and C already held.
		while ((((SmallBasicEV3Extension.Motor.GetCount("B") + SmallBasicEV3Extension.Motor.GetCount("c")) / 2) < 210))
		{
			s1 = SmallBasicEV3Extension.Sensor.ReadPercent(2);
			s2 = SmallBasicEV3Extension.Sensor.ReadPercent(3);
			if ((s1 < min1))
			{
				min1 = s1;
			}
			if ((s1 > max1))
			{
				max1 = s1;
			}
			if ((s2 < min2))
			{
				min2 = s2;
			}
			if ((s2 > max2))
			{
				max2 = s2;
			}
			SmallBasicEV3Extension.Motor.StartSync("BC", 20, 20);
		}
		SmallBasicEV3Extension.Motor.Stop("BC", "true");
		// The raw value from port 1 chooses between the two route variants: a value under 300
		// keeps sun at 2, and any other value sets it to 1.
		tosun = SmallBasicEV3Extension.Sensor.ReadRawValue(1, 0);
		if ((tosun < 300))
		{
			sun = 2;
		}
		else
		{
			sun = 1;
		}
		SmallBasicEV3Extension.LCD.Clear();
		SmallBasicEV3Extension.LCD.Text(1, 20, 20, 2, sun);
		SmallBasicEV3Extension.Motor.Move("BC", 20, 100, "true");
		// gray is the mean of the two sensors' midpoints. For example, min1 10, max1 70, min2 20
		// and max2 60 give (40 + 40) / 2 = 40.
		gray = (((max1 + min1) / 2) + ((max2 + min2) / 2)) / 2;
		SmallBasicEV3Extension.LCD.Clear();
		SmallBasicEV3Extension.LCD.Text(2, 40, 40, 2, gray);
		Microsoft.SmallBasic.Library.Program.Delay(50);
		// sun 1 passes 2 crossings and turns left, and sun 2 passes 6 and turns right. Both
		// variants then follow the line for 720 counts.
		if ((sun == 1))
		{
			num = 2;
			gotoline();
			left();
			SmallBasicEV3Extension.Motor.ResetCount("BC");
			while ((((SmallBasicEV3Extension.Motor.GetCount("B") + SmallBasicEV3Extension.Motor.GetCount("c")) / 2) < 720))
			{
				line();
			}
			SmallBasicEV3Extension.Motor.Stop("BC", "true");
		}
		else
		{
			if ((sun == 2))
			{
				num = 6;
				gotoline();
				right();
				SmallBasicEV3Extension.Motor.ResetCount("BC");
				while ((((SmallBasicEV3Extension.Motor.GetCount("B") + SmallBasicEV3Extension.Motor.GetCount("c")) / 2) < 720))
				{
					line();
				}
				SmallBasicEV3Extension.Motor.Stop("BC", "true");
			}
		}
		// From here both variants run the same steps: open D, edge forward, back off, turn round,
		// and follow the line until sensor 3 reads 14 or less.
		open();
		SmallBasicEV3Extension.Motor.Move("BC", 20, 70, "true");
		SmallBasicEV3Extension.Motor.Move("BC", -30, 150, "false");
		around();
		while ((SmallBasicEV3Extension.Sensor.ReadPercent(3) > 14))
		{
			line();
		}
		SmallBasicEV3Extension.Motor.Stop("BC", "true");
		if ((sun == 1))
		{
			right();
			num = 1;
			gotoline();
		}
		else
		{
			if ((sun == 2))
			{
				left();
				num = 5;
				gotoline();
			}
		}
		left();
		// Each pass handles the next stop. a numbers the passes from 1 and sets the follow
		// distance: 257 counts for stop 2, 280 for stop 5, 290 for stop 6 and 150 otherwise. The
		// loop ends only once red reaches 3.
		while ((red != 3))
		{
			a = (a + 1);
			if ((a == 2))
			{
				SmallBasicEV3Extension.Motor.ResetCount("BC");
				while ((((SmallBasicEV3Extension.Motor.GetCount("B") + SmallBasicEV3Extension.Motor.GetCount("c")) / 2) < 257))
				{
					line();
				}
				SmallBasicEV3Extension.Motor.Stop("BC", "true");
			}
			else
			{
				if ((a == 5))
				{
					SmallBasicEV3Extension.Motor.ResetCount("BC");
					while ((((SmallBasicEV3Extension.Motor.GetCount("B") + SmallBasicEV3Extension.Motor.GetCount("c")) / 2) < 280))
					{
						line();
					}
					SmallBasicEV3Extension.Motor.Stop("BC", "true");
				}
				else
				{
					if ((a == 6))
					{
						SmallBasicEV3Extension.Motor.ResetCount("BC");
						while ((((SmallBasicEV3Extension.Motor.GetCount("B") + SmallBasicEV3Extension.Motor.GetCount("c")) / 2) < 290))
						{
							line();
						}
						SmallBasicEV3Extension.Motor.Stop("BC", "true");
					}
					else
					{
						SmallBasicEV3Extension.Motor.ResetCount("BC");
						while ((((SmallBasicEV3Extension.Motor.GetCount("B") + SmallBasicEV3Extension.Motor.GetCount("c")) / 2) < 150))
						{
							line();
						}
						SmallBasicEV3Extension.Motor.Stop("BC", "true");
					}
				}
			}
			tocolor();
			// A raw value of 5 from port 4 marks a stop to service (c becomes 5). Any other value
			// gives c 4, which only moves the robot on to the next stop.
			col = SmallBasicEV3Extension.Sensor.ReadRawValue(4, 0);
			if ((col == 5))
			{
				c = 5;
			}
			else
			{
				c = 4;
			}
			if ((c == 5))
			{
				// Successive color-5 passes record their a in lamp1, then lamp2, then lamp3. lamp3
				// later picks the crossing count for the final drop.
				if ((lamp1 == 0))
				{
					lamp1 = a;
				}
				else
				{
					if ((lamp2 == 0))
					{
						lamp2 = a;
					}
					else
					{
						if ((lamp3 == 0))
						{
							lamp3 = a;
						}
					}
				}
				SmallBasicEV3Extension.Motor.Move("BC", 40, 50, "true");
				close();
			}
			SmallBasicEV3Extension.Motor.Move("BC", -40, 180, "true");
			around();
			while ((SmallBasicEV3Extension.Sensor.ReadPercent(3) > 14))
			{
				line();
			}
			SmallBasicEV3Extension.Motor.Stop("BC", "true");
			// Stops 1, 2, 4 and 6 are left with a right turn, and stops 3 and 5 with a left. The
			// same grouping appears in the later branches.
			if ((((a == 1) || (a == 2)) || (a == 4)) || (a == 6))
			{
				right();
			}
			else
			{
				if (((a == 3) || (a == 5)))
				{
					left();
				}
			}
			if ((col == 5))
			{
				red = (red + 1);
				// num is the number of crossings to pass from stop a; for example, stop 3 gives 6.
				if ((a == 1))
				{
					num = 9;
				}
				else
				{
					if ((a == 2))
					{
						num = 7;
					}
					else
					{
						if ((a == 3))
						{
							num = 6;
						}
						else
						{
							if ((a == 4))
							{
								num = 5;
							}
							else
							{
								if ((a == 5))
								{
									num = 3;
								}
								else
								{
									if ((a == 6))
									{
										num = 2;
									}
								}
							}
						}
					}
				}
				gotoline();
				right();
				SmallBasicEV3Extension.Motor.ResetCount("BC");
				while ((((SmallBasicEV3Extension.Motor.GetCount("B") + SmallBasicEV3Extension.Motor.GetCount("c")) / 2) < 550))
				{
					line();
				}
				SmallBasicEV3Extension.Motor.Stop("BC", "true");
				open();
				SmallBasicEV3Extension.Motor.Move("BC", 20, 170, "true");
				SmallBasicEV3Extension.Motor.Move("BC", -20, 240, "true");
				around();
				while ((SmallBasicEV3Extension.Sensor.ReadPercent(2) > 14))
				{
					line();
				}
				SmallBasicEV3Extension.Motor.Stop("BC", "true");
				left();
				while ((SmallBasicEV3Extension.Sensor.ReadPercent(3) > 14))
				{
					line();
				}
				SmallBasicEV3Extension.Motor.Stop("BC", "true");
				right();
				// Each earlier trip adds one crossing, so num equals red here.
				if ((red == 1))
				{
					num = 1;
					gotoline();
				}
				else if ((red == 2))
				{
					num = 2;
					gotoline();
				}
				else
				{
					if ((red == 3))
					{
						num = 3;
						gotoline();
					}
				}
				SmallBasicEV3Extension.Motor.Stop("BC", "true");
				right();
				SmallBasicEV3Extension.Motor.ResetCount("BC");
				while ((((SmallBasicEV3Extension.Motor.GetCount("B") + SmallBasicEV3Extension.Motor.GetCount("c")) / 2) < 80))
				{
					line();
				}
				SmallBasicEV3Extension.Motor.Stop("BC", "true");
				SmallBasicEV3Extension.Motor.Move("BC", 20, 30, "true");
				close();
				SmallBasicEV3Extension.Motor.Move("BC", -20, 300, "true");
				// Drives without steering at power 20 until sensor 2 reads 25 or more, then until
				// sensor 3 reads black or darker. StartPower is issued again on every pass of each
				// loop.
				while ((SmallBasicEV3Extension.Sensor.ReadPercent(2) < 25))
				{
					SmallBasicEV3Extension.Motor.StartPower("BC", 20);
				}
				SmallBasicEV3Extension.Motor.Stop("BC", "true");
				while ((SmallBasicEV3Extension.Sensor.ReadPercent(3) > black))
				{
					SmallBasicEV3Extension.Motor.StartPower("BC", 20);
				}
				SmallBasicEV3Extension.Motor.Stop("BC", "true");
				right();
				if ((red == 1))
				{
					num = 1;
					gotoline();
				}
				else if ((red == 2))
				{
					num = 2;
					gotoline();
				}
				else if ((red == 3))
				{
					num = 3;
					gotoline();
				}
				SmallBasicEV3Extension.Motor.Stop("BC", "true");
				right();
				// This table gives the crossings from the drop area back towards stop a. It
				// mirrors the outbound table, one crossing shorter for every stop except 4.
				if ((a == 1))
				{
					num = 8;
				}
				else if ((a == 2))
				{
					num = 6;
				}
				else if ((a == 3))
				{
					num = 5;
				}
				else if ((a == 4))
				{
					num = 4;
				}
				else if ((a == 5))
				{
					num = 2;
				}
				else if ((a == 6))
				{
					num = 1;
				}
				gotoline();
				if ((((a == 1) || (a == 2)) || (a == 4)) || (a == 6))
				{
					left();
					SmallBasicEV3Extension.Motor.MoveSync("BC", 20, -20, 15, "true");
				}
				else if (((a == 3) || (a == 5)))
				{
					right();
					SmallBasicEV3Extension.Motor.MoveSync("BC", -20, 20, 15, "true");
				}
				if ((((a == 1) || (a == 3)) || (a == 4)))
				{
					SmallBasicEV3Extension.Motor.ResetCount("BC");
					while ((((SmallBasicEV3Extension.Motor.GetCount("B") + SmallBasicEV3Extension.Motor.GetCount("c")) / 2) < 150))
					{
						line();
					}
					SmallBasicEV3Extension.Motor.Stop("BC", "true");
				}
				else
				{
					if ((a == 2))
					{
						SmallBasicEV3Extension.Motor.ResetCount("BC");
						while ((((SmallBasicEV3Extension.Motor.GetCount("B") + SmallBasicEV3Extension.Motor.GetCount("c")) / 2) < 310))
						{
							line();
						}
					}
					else if ((a == 5))
					{
						SmallBasicEV3Extension.Motor.ResetCount("BC");
						while ((((SmallBasicEV3Extension.Motor.GetCount("B") + SmallBasicEV3Extension.Motor.GetCount("c")) / 2) < 340))
						{
							line();
						}
					}
					else if ((a == 6))
					{
						SmallBasicEV3Extension.Motor.ResetCount("BC");
						while ((((SmallBasicEV3Extension.Motor.GetCount("B") + SmallBasicEV3Extension.Motor.GetCount("c")) / 2) < 260))
						{
							line();
						}
					}
				}
				SmallBasicEV3Extension.Motor.Stop("BC", "true");
				SmallBasicEV3Extension.Motor.ResetCount("BC");
				// Final approach: power 15 with no steering for 147 counts.
				while ((((SmallBasicEV3Extension.Motor.GetCount("B") + SmallBasicEV3Extension.Motor.GetCount("c")) / 2) < 147))
				{
					SmallBasicEV3Extension.Motor.StartPower("BC", 15);
				}
				SmallBasicEV3Extension.Motor.Stop("BC", "true");
				open();
				// After stop 6 the robot keeps D open and does not return. For the other stops it
				// turns round and rejoins the route, using the same num and turn tables as the c 4
				// branch.
				if ((a != 6))
				{
					SmallBasicEV3Extension.Motor.Move("BC", -20, 160, "true");
					around();
					while ((SmallBasicEV3Extension.Sensor.ReadPercent(3) > 14))
					{
						line();
					}
					SmallBasicEV3Extension.Motor.Stop("BC", "true");
					if ((((a == 1) || (a == 2)) || (a == 4)) || (a == 6))
					{
						right();
					}
					else if (((a == 3) || (a == 5)))
					{
						left();
					}
					if ((a == 1))
					{
						num = 2;
					}
					else if ((a == 2))
					{
						num = 1;
					}
					else if ((a == 3))
					{
						num = 1;
					}
					else if ((a == 4))
					{
						num = 2;
					}
					else if ((a == 5))
					{
						num = 1;
					}
					else if ((a == 6))
					{
						num = 0;
					}
					gotoline();
					if ((((a == 1) || (a == 3)) || (a == 5)))
					{
						right();
					}
					else if (((a == 2) || (a == 4)))
					{
						left();
					}
				}
			}
			else if ((c == 4))
			{
				// Stops that were not serviced use these tables to reach the next stop: the
				// crossing count and turn depend on a.
				if ((a == 1))
				{
					num = 2;
				}
				else if ((a == 2))
				{
					num = 1;
				}
				else if ((a == 3))
				{
					num = 1;
				}
				else if ((a == 4))
				{
					num = 2;
				}
				else if ((a == 5))
				{
					num = 1;
				}
				else if ((a == 6))
				{
					num = 0;
				}
				gotoline();
				if ((((a == 1) || (a == 3)) || (a == 5)))
				{
					right();
				}
				else if (((a == 2) || (a == 4)))
				{
					left();
				}
			}
		}
		// The program waits here for a button press before the final sequence.
		freeze();
		SmallBasicEV3Extension.Motor.Move("BC", -40, 87, "true");
		if ((a == 3))
		{
			left();
		}
		else if ((a == 4))
		{
			right();
		}
		else if ((a == 5))
		{
			left();
		}
		else if ((a == 6))
		{
			around();
			while ((SmallBasicEV3Extension.Sensor.ReadPercent(3) > 14))
			{
				line();
			}
			SmallBasicEV3Extension.Motor.Stop("BC", "true");
			left();
		}
		Microsoft.SmallBasic.Library.Program.Delay(2000);
		freeze();
		if ((a == 3))
		{
			num = 5;
		}
		else if ((a == 4))
		{
			num = 3;
		}
		else if ((a == 5))
		{
			num = 2;
		}
		else if ((a == 6))
		{
			num = 2;
		}
		gotoline();
		left();
		SmallBasicEV3Extension.Motor.ResetCount("BC");
		while ((((SmallBasicEV3Extension.Motor.GetCount("B") + SmallBasicEV3Extension.Motor.GetCount("c")) / 2) < 220))
		{
			line();
		}
		SmallBasicEV3Extension.Motor.Stop("BC", "true");
		SmallBasicEV3Extension.Motor.Move("BC", 15, 85, "true");
		close();
		SmallBasicEV3Extension.Motor.Move("BC", -20, 130, "true");
		around();
		while ((SmallBasicEV3Extension.Sensor.ReadPercent(3) > 14))
		{
			line();
		}
		SmallBasicEV3Extension.Motor.Stop("BC", "true");
		right();
		num = 1;
		gotoline();
		SmallBasicEV3Extension.Motor.Move("BC", 20, 60, "true");
		// lamp3 is the stop recorded on the third color-5 pass, and it sets the last crossing
		// count. Any value outside 3 to 6 leaves num at 1 from the step above.
		if ((lamp3 == 3))
		{
			num = 5;
		}
		else if ((lamp3 == 4))
		{
			num = 6;
		}
		else if ((lamp3 == 5))
		{
			num = 2;
		}
		else if ((lamp3 == 6))
		{
			num = 1;
		}
		gotoline();
		SmallBasicEV3Extension.Motor.Stop("BC", "true");
		left();
		open();
		Microsoft.SmallBasic.Library.TextWindow.PauseIfVisible();
		Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.EndProgram();
	}
	
	/// <summary>
	/// Clears pending presses first, so only a press made after this call ends the wait.
	/// </summary>
	internal static void freeze()
	{
		SmallBasicEV3Extension.Buttons.Flush();
		SmallBasicEV3Extension.Buttons.Wait();
	}
	
	/// <summary>
	/// Turns left onto a line. It rolls 81 counts forward, starts a 130-count spin without waiting,
	/// keeps spinning until sensor 3 reads black or darker, then turns back 40 counts.
	/// </summary>
	internal static void left()
	{
		SmallBasicEV3Extension.Motor.Move("BC", 20, 81, "true");
		SmallBasicEV3Extension.Motor.MoveSync("BC", -30, 30, 130, "false");
		while ((SmallBasicEV3Extension.Sensor.ReadPercent(3) > black))
		{
			SmallBasicEV3Extension.Motor.StartSync("BC", -30, 30);
		}
		SmallBasicEV3Extension.Motor.Stop("bc", "true");
		SmallBasicEV3Extension.Motor.MoveSync("BC", 20, -20, 40, "true");
	}
	
	internal static void right()
	{
		// Rolls 97 counts, 16 more than left() does.
		SmallBasicEV3Extension.Motor.Move("BC", 20, 97, "true");
		// This mirrors left(), but it watches sensor 2.
		SmallBasicEV3Extension.Motor.MoveSync("BC", 30, -30, 130, "false");
		while ((SmallBasicEV3Extension.Sensor.ReadPercent(2) > black))
		{
			SmallBasicEV3Extension.Motor.StartSync("BC", 30, -30);
		}
		SmallBasicEV3Extension.Motor.Stop("bc", "true");
		SmallBasicEV3Extension.Motor.MoveSync("BC", -20, 20, 40, "true");
	}
	
	/// <summary>
	/// Starts a 310-count spin to the right without waiting. It keeps turning until sensor 2 first
	/// reads 35 or more and then reads black or darker, so it leaves one dark area before stopping
	/// on the next. It then turns back 30 counts.
	/// </summary>
	internal static void around()
	{
		SmallBasicEV3Extension.Motor.MoveSync("BC", 40, -40, 310, "false");
		while ((SmallBasicEV3Extension.Sensor.ReadPercent(2) < 35))
		{
			SmallBasicEV3Extension.Motor.StartSync("BC", 30, -30);
		}
		while ((SmallBasicEV3Extension.Sensor.ReadPercent(2) > black))
		{
			SmallBasicEV3Extension.Motor.StartSync("BC", 30, -30);
		}
		SmallBasicEV3Extension.Motor.Stop("BC", "true");
		SmallBasicEV3Extension.Motor.MoveSync("BC", -20, 20, 30, "true");
	}
	
	/// <summary>
	/// Turns D 110 counts at power 15, then leaves power 8 applied so D keeps pushing in that
	/// direction.
	/// </summary>
	internal static void open()
	{
		SmallBasicEV3Extension.Motor.Move("D", 15, 110, "true");
		SmallBasicEV3Extension.Motor.StartPower("d", 8);
	}
	
	/// <summary>
	/// Drives D backward at -15 and waits 300 ms. It then loops while D's speed stays below -5,
	/// showing that speed on the screen. Without the delay, the loop would read a speed near 0 and
	/// end at once. When D slows past -5, all four motors stop and D is left with -8 applied.
	/// </summary>
	internal static void close()
	{
		SmallBasicEV3Extension.Motor.ResetCount("D");
		SmallBasicEV3Extension.Motor.StartPower("d", -15);
		Microsoft.SmallBasic.Library.Program.Delay(300);
		while ((SmallBasicEV3Extension.Motor.GetSpeed("D") < -5))
		{
			SmallBasicEV3Extension.LCD.Clear();
			SmallBasicEV3Extension.LCD.Text(2, 40, 40, 2, SmallBasicEV3Extension.Motor.GetSpeed("D"));
		}
		SmallBasicEV3Extension.Motor.Stop("BCDA", "false");
		SmallBasicEV3Extension.Motor.StartPower("d", -8);
	}
	
	/// <summary>
	/// Moves 150 counts forward at power 30 and waits for the move to finish.
	/// </summary>
	internal static void tocolor()
	{
		SmallBasicEV3Extension.Motor.Move("BC", 30, 150, "true");
	}
	
	/// <summary>
	/// Scales the port 2 reading into the calibrated range. For example, min1 10 and max1 70 turn a
	/// reading of 40 into 100 * 30 / 60 = 50. Readings outside the calibrated range give values
	/// below 0 or above 100.
	/// </summary>
	internal static void sen1()
	{
		s1 = ((100 * (SmallBasicEV3Extension.Sensor.ReadPercent(2) - min1)) / (max1 - min1));
	}
	
	internal static void sen2()
	{
		s2 = ((100 * (SmallBasicEV3Extension.Sensor.ReadPercent(3) - min2)) / (max2 - min2));
	}
	
	/// <summary>
	/// One proportional step: u = s1 - s2, B gets v + u*k and C gets v - u*k. For example, s1 60
	/// and s2 20 give u 40 and a correction of 7.2, so B runs at 82.2 and C at 67.8. This routine
	/// never stops the motors, so each caller loops it and then calls Stop.
	/// </summary>
	internal static void line()
	{
		sen1();
		sen2();
		u = (s1 - s2);
		SmallBasicEV3Extension.Motor.StartPower("C", (v - (u * k)));
		SmallBasicEV3Extension.Motor.StartPower("B", (v + (u * k)));
	}
	
	/// <summary>
	/// Follows the line across num crossings and then coasts to a stop. If num is 0 or less, the
	/// loop body never runs.
	/// </summary>
	internal static void gotoline()
	{
		i = 1;
		while ((i <= num))
		{
			sen1();
			sen2();
			// Keeps steering until both sensors read 10 or less (a crossing), or s1 reads 60 or
			// more while s2 reads 10 or less, or s1 reads 10 or less while s2 reads 60 or more.
			while (((((s1 > 10) || (s2 > 10)) && ((s1 < 60) || (s2 > 10))) && ((s1 > 10) || (s2 < 60))))
			{
				sen1();
				sen2();
				u = (s1 - s2);
				SmallBasicEV3Extension.Motor.StartPower("C", (v - (u * k)));
				SmallBasicEV3Extension.Motor.StartPower("B", (v + (u * k)));
			}
			// After every crossing except the last, it moves 25 counts and then follows the line
			// for 100 counts, so the same crossing is not counted again.
			if ((i != num))
			{
				SmallBasicEV3Extension.Motor.Move("BC", 35, 25, "false");
				SmallBasicEV3Extension.Motor.ResetCount("BC");
				while ((((SmallBasicEV3Extension.Motor.GetCount("B") + SmallBasicEV3Extension.Motor.GetCount("c")) / 2) < 100))
				{
					line();
				}
			}
			i = (i + 1);
		}
		SmallBasicEV3Extension.Motor.Stop("BC", "false");
	}
}
