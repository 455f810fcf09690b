// Stand-in for the script runtimes that the engine ships (Boo.Lang.Runtime and UnityScript.Lang): dynamic operators and calls by reflection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(object lhs, object rhs)
		{
			return Convert.ToString(lhs) + Convert.ToString(rhs);
		}

		/// <summary>
		/// Adds, subtracts, multiplies, divides and compares boxed numbers, widened to the wider of the two types;
		/// op_Addition with a string joins text.
		/// </summary>
		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
		{
			if (operatorName == "op_Addition" && (lhs is string || rhs is string))
			{
				return op_Addition(lhs, rhs);
			}
			if (lhs is double || rhs is double || lhs is float || rhs is float)
			{
				double a = Convert.ToDouble(lhs);
				double b = Convert.ToDouble(rhs);
				object result = Apply(operatorName, a, b);
				return result is double d && !(lhs is double || rhs is double) ? (object)(float)d : result;
			}
			long x = Convert.ToInt64(lhs);
			long y = Convert.ToInt64(rhs);
			object whole = operatorName == "op_Division" ? x / y : Apply(operatorName, x, y);
			whole = whole is double w ? (long)w : whole;
			return whole is long l && !(lhs is long || rhs is long) ? (object)(int)l : whole;
		}

		static object Apply(string operatorName, double a, double b)
		{
			switch (operatorName)
			{
				case "op_Addition": return a + b;
				case "op_Subtraction": return a - b;
				case "op_Multiply": return a * b;
				case "op_Division": return a / b;
				case "op_LessThan": return a < b;
				case "op_GreaterThan": return a > b;
				case "op_GreaterThanOrEqual": return a >= b;
			}
			// Any other operator throws here, op_Modulus included, though Boo's runtime handles
			// it.
			throw new ArgumentException(operatorName);
		}

		public static object GetProperty(object target, string name)
		{
			PropertyInfo property = target.GetType().GetProperty(name);
			return property != null ? property.GetValue(target) : target.GetType().GetField(name).GetValue(target);
		}

		public static object Invoke(object target, string name, object[] args)
		{
			MethodInfo method = target.GetType().GetMethods().First(m => m.Name == name && m.GetParameters().Length == args.Length &&
				m.GetParameters().Zip(args, (p, a) => a == null || p.ParameterType.IsInstanceOfType(a)).All(ok => ok));
			return method.Invoke(target, args);
		}

		public static bool ToBool(object value)
		{
			return value is bool b ? b : value != null && (!(value is IConvertible) || value is string || Convert.ToDouble(value) != 0);
		}

		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (lhs == null || rhs == null)
			{
				return lhs == rhs;
			}
			if (!(lhs is string) && !(rhs is string) && lhs is IConvertible && rhs is IConvertible)
			{
				return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
			}
			return lhs.Equals(rhs);
		}

		public static float UnboxSingle(object value)
		{
			return Convert.ToSingle(value);
		}
	}
}

namespace UnityScript.Lang
{
	/// <summary>
	/// The scripts' dynamic array.
	/// </summary>
	public class Array
	{
		readonly List<object> items;

		public Array(params object[] items)
		{
			this.items = new List<object>(items);
		}

		public static implicit operator Array(System.Array array)
		{
			return new Array(array.Cast<object>().ToArray());
		}

		public int length { get { return items.Count; } }

		public object this[int index]
		{
			get { return items[index]; }
			set { items[index] = value; }
		}
	}

	public static class UnityRuntimeServices
	{
		public static object ImplicitCast(object value, Type type)
		{
			return value == null || type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type);
		}

		public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
		{
			return Boo.Lang.Runtime.RuntimeServices.Invoke(target, name, args);
		}
	}
}
