/*
 * Parses report script text with the code parser for the script's language and answers questions
 * about the methods it declares: where a named method starts, whether it exists, and which methods
 * share parameter types with the default handler for an event. Every query parses the script
 * again. Each query wraps every Method node found directly under the parsed root in a MethodEntry,
 * which keeps its parameter type names for signature comparison.
 */
namespace DevExpress.Xpf.Reports.UserDesigner.Native {
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using DevExpress.CodeParser;
	using DevExpress.Mvvm.Native;
	using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
	using DevExpress.XtraReports;
	using DevExpress.XtraReports.UI;

	internal class MethodEntry {
		readonly Method method;
		readonly string[] parameterTypes;
		public MethodEntry(Method method) {
			this.method = method;
			this.parameterTypes = GetParamTypes(method);
		}
		public string Name {
			get { return method.Name; }
		}
		public Method Method { get { return method; } }
		static string[] GetParamTypes(Method method) {
			return method.Parameters.OfType<Param>().Select(x => x.ParamType).ToArray();
		}
		/// <summary>
		/// Two signatures match when their parameter counts are equal and the parameter types match
		/// pairwise by position.
		/// </summary>
		public bool EqualSignature(MethodEntry method) {
			if(parameterTypes.Length != method.parameterTypes.Length)
				return false;
			for(var i = 0; i < parameterTypes.Length; i++)
				if(!EqualTypes(method.parameterTypes[i], parameterTypes[i]))
					return false;
			return true;
		}
		/// <summary>
		/// Types match loosely: one name containing the other counts, so "EventArgs" matches
		/// "System.EventArgs" and also "PrintEventArgs".
		/// </summary>
		static bool EqualTypes(string type1, string type2) {
			if(type1 == type2)
				return true;
			return type1.IndexOf(type2) != -1 || type2.IndexOf(type1) != -1;
		}
	}

	public class MethodsParsingService {
		public virtual int GetMethodLine(ScriptContent scriptContent, string methodName) {
			var method = GetMethodByName(scriptContent, methodName);
			// Returns 0 when no method has that name.
			if(method == null)
				return 0;
			return method.Range.Top.Line;
		}
		public virtual bool ContainsMethod(ScriptContent scriptContent, string methodName) {
			return GetMethodByName(scriptContent, methodName) != null;
		}
		public virtual string[] GetCompatibleMethodsNames(ScriptContent scriptContent, IScriptable scriptableComponent, string eventName) {
			var scripts = scriptableComponent.Scripts;
			// The reference signature comes from the first method parsed out of the script the
			// component generates for this event. If nothing parses, no names are returned.
			var defaultScript = scripts.GenerateDefaultEventScript(eventName);
			var etalonMethod = GetMethods(new ScriptContent(scripts.ScriptLanguage, defaultScript)).FirstOrDefault();
			if(etalonMethod == null)
				return EmptyArray<string>.Instance;
			var methods = GetMethods(scriptContent);
			return methods.Where(x => x.EqualSignature(etalonMethod)).Select(x => x.Name).ToArray();
		}
		Method GetMethodByName(ScriptContent scriptContent, string methodName) {
			// When several methods share a name, the first parsed match wins.
			var method = GetMethods(scriptContent).FirstOrDefault(x => x.Name == methodName);
			if(method == null)
				return null;
			return method.Method;
		}
		IEnumerable<MethodEntry> GetMethods(ScriptContent scriptContent) {
			var nodeList = GetNodeList(scriptContent);
			return nodeList.OfType<Method>().Select(x => new MethodEntry(x)).ToList();
		}
		NodeList GetNodeList(ScriptContent scriptContent) {
			var parser = GetParser(scriptContent.Language);
			var rootNode = parser.ParseString(scriptContent.Script);
			// An unparsable script gives an empty node list instead of null.
			if(rootNode == null)
				return new NodeList();
			return rootNode.Nodes;
		}
		static ParserBase GetParser(ScriptLanguage scriptLanguage) {
			var parserLanguageID = ScriptLanguageToParserLanguageID(scriptLanguage);
			return ParserFactory.CreateParser(parserLanguageID, ParserVersion.VS2012);
		}
		static ParserLanguageID ScriptLanguageToParserLanguageID(ScriptLanguage scriptLanguage) {
			switch(scriptLanguage) {
				case ScriptLanguage.VisualBasic:
					return ParserLanguageID.Basic;
				case ScriptLanguage.JScript:
					return ParserLanguageID.JavaScript;
				case ScriptLanguage.CSharp:
				// Any language not listed above falls back to the C# parser.
				default:
					return ParserLanguageID.CSharp;
			}
		}
	}
}
