// Stand-in for the platform's SCPI engine (Keysight.Ccl.Api.UI.Scpi): a tree of mnemonics that
// runs one command or query a line against parameters and UI actions.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text.RegularExpressions;
using Keysight.SA.Data;

namespace Keysight.Ccl.Api.UI.Scpi
{
	/// <summary>
	/// ScpiTree.Execute splits one line at its first space or tab into a header and arguments, and
	/// ScpiNode.Find walks the header's colon-separated tokens, matching each mnemonic by long or
	/// short form and letting bracketed nodes be skipped. A matched parameter is read through
	/// Format or set through Parse, typed by its current value. A command has each ScpiParameter
	/// parse one comma-separated argument into its setting, then CommandUIAction invokes its
	/// delegate with the settings' values. A query returns its action's formatted result.
	/// ArgumentException and FormatException give error -224, InvalidOperationException -221, and
	/// an unmatched header -113.
	/// </summary>
	public interface IScpiSetting
	{
		object Value { get; set; }
	}

	/// <summary>An enum value that a command parses its argument into.</summary>
	public class EnumDataElement : IScpiSetting
	{
		public EnumDataElement(Enum initialValue)
		{
			Value = initialValue;
		}

		public object Value { get; set; }
	}

	public abstract class ScpiParameter
	{
		internal abstract void Parse(string text);
	}

	public class EnumParameter : ScpiParameter
	{
		private readonly EnumDataElement m_element;

		public EnumParameter(EnumDataElement element)
		{
			m_element = element;
		}

		internal override void Parse(string text)
		{
			m_element.Value = ScpiTree.Parse(m_element.Value.GetType(), text);
		}
	}

	/// <summary>Calls a delegate with the values of its settings.</summary>
	public class CommandUIAction
	{
		private readonly Delegate m_action;
		private readonly IScpiSetting[] m_settings;

		public CommandUIAction(Delegate action, object context, IScpiSetting[] settings)
		{
			m_action = action;
			m_settings = settings;
		}

		internal object Execute()
		{
			object[] args = new object[m_settings.Length];
			for (int i = 0; i < args.Length; i++)
			{
				args[i] = m_settings[i].Value;
			}
			try
			{
				return m_action.DynamicInvoke(args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}
	}

	public class QueryUIAction : CommandUIAction
	{
		public QueryUIAction(Delegate action, IScpiSetting result, IScpiSetting[] settings)
			: base(action, result, settings) { }
	}

	public class ScpiCommand
	{
		private readonly ScpiParameter[] m_parameters;
		private readonly CommandUIAction m_action;

		public ScpiCommand(ScpiParameter[] parameters, CommandUIAction action)
		{
			m_parameters = parameters;
			m_action = action;
		}

		internal void Execute(string[] args)
		{
			for (int i = 0; i < m_parameters.Length; i++)
			{
				m_parameters[i].Parse(i < args.Length ? args[i] : "");
			}
			m_action.Execute();
		}
	}

	public class ScpiQuery
	{
		private readonly QueryUIAction m_action;

		public ScpiQuery(ScpiParameter[] parameters, QueryUIAction action, ScpiParameter[] results)
		{
			m_action = action;
		}

		internal object Execute()
		{
			return m_action.Execute();
		}
	}

	/// <summary>
	/// One mnemonic: its long form, with the upper-case letters and digits as its short form.
	/// </summary>
	public class ScpiNode
	{
		private readonly List<ScpiNode> m_children = new List<ScpiNode>();
		private readonly string m_name;
		private readonly bool m_optional;

		internal ScpiNode(string name, bool optional)
		{
			m_name = name;
			m_optional = optional;
		}

		internal IParameter Parameter { get; set; }
		internal ScpiCommand Command { get; set; }
		internal ScpiQuery Query { get; set; }

		public ScpiNode AddChild(string name, ScpiCommand command, ScpiQuery query)
		{
			ScpiNode child = Child(name, false);
			child.Command = command;
			child.Query = query;
			return child;
		}

		internal ScpiNode FindChild(string token)
		{
			return m_children.Find(c => c.Matches(token));
		}

		internal ScpiNode Child(string name, bool optional)
		{
			ScpiNode child = m_children.Find(c => string.Equals(c.m_name, name, StringComparison.OrdinalIgnoreCase));
			if (child == null)
			{
				child = new ScpiNode(name, optional);
				m_children.Add(child);
			}
			return child;
		}

		private bool Matches(string token)
		{
			string shortForm = Regex.Replace(m_name, "[^A-Z0-9]", "");
			return string.Equals(token, m_name, StringComparison.OrdinalIgnoreCase)
				|| string.Equals(token, shortForm, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>The node the tokens from index i lead to; a bracketed node may be left out.</summary>
		internal ScpiNode Find(string[] tokens, int i)
		{
			if (i == tokens.Length && (Parameter != null || Command != null || Query != null))
			{
				return this;
			}
			foreach (ScpiNode child in m_children)
			{
				ScpiNode found = i < tokens.Length && child.Matches(tokens[i]) ? child.Find(tokens, i + 1) : null;
				if (found == null && child.m_optional)
				{
					found = child.Find(tokens, i);
				}
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}
	}

	/// <summary>
	/// The SCPI tree: runs one line, and answers the query's value or an error line.
	/// </summary>
	public class ScpiTree
	{
		private readonly ScpiNode m_root = new ScpiNode("", false);

		public ScpiNode FindNode(string name)
		{
			return m_root.FindChild(name);
		}

		public ScpiNode AddNodeToRoot(string name)
		{
			return m_root.Child(name, false);
		}

		/// <summary>Creates the nodes of a command such as "[:SENSe]:RADio:STANdard[:SELect]".</summary>
		public ScpiNode AddNode(string command)
		{
			ScpiNode node = m_root;
			foreach (Match m in Regex.Matches(command, @"(\[?):?([A-Za-z0-9_]+)\]?"))
			{
				node = node.Child(m.Groups[2].Value, m.Groups[1].Value == "[");
			}
			return node;
		}

		public void AddParameter(string command, IParameter parameter)
		{
			AddNode(command).Parameter = parameter;
		}

		/// <summary>Runs one line; returns what it prints, or null.</summary>
		public string Execute(string line)
		{
			line = line.Trim();
			if (line.Length == 0)
			{
				return null;
			}
			int space = line.IndexOfAny(new[] { ' ', '\t' });
			string header = space < 0 ? line : line.Substring(0, space);
			string argText = space < 0 ? "" : line.Substring(space + 1).Trim();
			bool query = header.EndsWith("?");
			ScpiNode node = m_root.Find(header.TrimEnd('?').TrimStart(':').Split(':'), 0);
			if (node == null || (node.Parameter == null && (query ? node.Query == null : node.Command == null)))
			{
				return "-113,\"Undefined header\"";
			}
			try
			{
				if (query)
				{
					return Format(node.Parameter != null ? node.Parameter.Value : node.Query.Execute());
				}
				if (node.Parameter != null)
				{
					if (!node.Parameter.Enabled)
					{
						throw new InvalidOperationException(node.Parameter.DisabledErrorMessage);
					}
					node.Parameter.Value = Parse(node.Parameter.Value.GetType(), argText);
				}
				else
				{
					node.Command.Execute(Array.ConvertAll(argText.Split(','), a => a.Trim()));
				}
				return null;
			}
			catch (ArgumentException)
			{
				return "-224,\"Illegal parameter value\"";
			}
			catch (FormatException)
			{
				return "-224,\"Illegal parameter value\"";
			}
			catch (InvalidOperationException e)
			{
				return "-221,\"Settings conflict; " + e.Message + "\"";
			}
		}

		/// <summary>An enum member by name, ON/OFF/1/0, or a number.</summary>
		internal static object Parse(Type type, string text)
		{
			if (type.IsEnum)
			{
				foreach (string name in Enum.GetNames(type))
				{
					if (string.Equals(name, text, StringComparison.OrdinalIgnoreCase))
					{
						return Enum.Parse(type, name);
					}
				}
				throw new ArgumentException(text + " is not a " + type.Name);
			}
			if (type == typeof(bool))
			{
				switch (text.ToUpperInvariant())
				{
					case "ON": case "1": return true;
					case "OFF": case "0": return false;
				}
				throw new ArgumentException(text + " is not a boolean");
			}
			return Convert.ChangeType(double.Parse(text, CultureInfo.InvariantCulture), type, CultureInfo.InvariantCulture);
		}

		/// <summary>An enum by its all-upper-case name where it has one, a boolean as 1 or 0.</summary>
		internal static string Format(object value)
		{
			if (value is bool)
			{
				return (bool)value ? "1" : "0";
			}
			if (value is Enum)
			{
				foreach (string name in Enum.GetNames(value.GetType()))
				{
					if (name == name.ToUpperInvariant() && Enum.Parse(value.GetType(), name).Equals(value))
					{
						return name;
					}
				}
			}
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}
	}
}
