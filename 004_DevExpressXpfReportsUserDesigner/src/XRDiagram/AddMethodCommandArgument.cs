/*
 * Immutable holder that passes a scriptable component, an event name and a property-changed
 * multi-model together as one command argument. All three are set once in the constructor.
 */
using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
using DevExpress.XtraReports;
using DevExpress.Diagram.Core.Native;
namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram {
	public class AddMethodCommandArgument {
		public IScriptable ScriptableComponent { get; private set; }
		public string EventName {get; private set;}
		public IRaisePropertyChangedMultiModel MultiModel { get; private set; }
		public AddMethodCommandArgument(IScriptable scriptableComponent, string eventName, IRaisePropertyChangedMultiModel multiModel) {
			ScriptableComponent = scriptableComponent;
			EventName = eventName;
			MultiModel = multiModel;
		}
	}
}
