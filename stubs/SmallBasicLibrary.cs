// Replacement for the Small Basic runtime (namespace Microsoft.SmallBasic.Library), which no package
// registry serves: only the members that the compiled program calls, doing their real work.
namespace Microsoft.SmallBasic.Library
{
	/// <summary>
	/// The Small Basic value: a text, or a number kept exact as a decimal. A variable never set is 0.
	/// </summary>
	public struct Primitive
	{
		private readonly string text;
		private readonly decimal number;
		
		internal Primitive(decimal number)
		{
			this.text = null;
			this.number = number;
		}
		
		private Primitive(string text)
		{
			this.text = text;
			this.number = 0;
		}
		
		/// <summary>
		/// The value as a number; a text that is not a number counts as 0.
		/// </summary>
		internal decimal Number
		{
			get
			{
				decimal parsed;
				if (text == null)
				{
					return number;
				}
				return decimal.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out parsed) ? parsed : 0;
			}
		}
		
		public static implicit operator Primitive(int value)
		{
			return new Primitive(value);
		}
		
		public static implicit operator Primitive(double value)
		{
			return new Primitive((decimal)value);
		}
		
		public static implicit operator Primitive(string value)
		{
			return new Primitive(value);
		}
		
		public static Primitive operator +(Primitive left, Primitive right)
		{
			return new Primitive(left.Number + right.Number);
		}
		
		public static Primitive operator -(Primitive left, Primitive right)
		{
			return new Primitive(left.Number - right.Number);
		}
		
		public static Primitive operator *(Primitive left, Primitive right)
		{
			return new Primitive(left.Number * right.Number);
		}
		
		public static Primitive operator /(Primitive left, Primitive right)
		{
			return new Primitive(left.Number / right.Number);
		}
		
		public static bool operator ==(Primitive left, Primitive right)
		{
			return left.Number == right.Number;
		}
		
		public static bool operator !=(Primitive left, Primitive right)
		{
			return left.Number != right.Number;
		}
		
		public static bool operator <(Primitive left, Primitive right)
		{
			return left.Number < right.Number;
		}
		
		public static bool operator >(Primitive left, Primitive right)
		{
			return left.Number > right.Number;
		}
		
		public static bool operator <=(Primitive left, Primitive right)
		{
			return left.Number <= right.Number;
		}
		
		public static bool operator >=(Primitive left, Primitive right)
		{
			return left.Number >= right.Number;
		}
		
		public override bool Equals(object obj)
		{
			return obj is Primitive && this == (Primitive)obj;
		}
		
		public override int GetHashCode()
		{
			return Number.GetHashCode();
		}
		
		/// <summary>
		/// The text as it is shown: a number without trailing zeros, as 2, 32.5 or -15.
		/// </summary>
		public override string ToString()
		{
			return text ?? number.ToString("0.############################", System.Globalization.CultureInfo.InvariantCulture);
		}
	}
	
	public static class Program
	{
		public static void Delay(Primitive milliseconds)
		{
			System.Threading.Thread.Sleep((int)milliseconds.Number);
		}
	}
	
	public static class TextWindow
	{
		/// <summary>
		/// Returns at once: this program never shows the text window.
		/// </summary>
		public static void PauseIfVisible()
		{
		}
	}
}

namespace Microsoft.SmallBasic.Library.Internal
{
	/// <summary>
	/// Has nothing to set up or end here: no window or extension needs it.
	/// </summary>
	public static class SmallBasicApplication
	{
		public static void BeginProgram()
		{
		}
		
		public static void EndProgram()
		{
		}
	}
}
