// Stand-in for the .NET Framework workflow engine (System.Workflow.*), which .NET here lacks:
// only what this project calls, run on the caller's thread.
namespace System.Workflow.ComponentModel.Serialization { }
namespace System.Workflow.ComponentModel.Design { }

namespace System.Workflow.ComponentModel.Compiler
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class WorkflowMarkupSourceAttribute : Attribute
    {
        /// <summary>
        /// The digest argument is dropped and no MD5Digest property is kept, unlike the .NET
        /// Framework attribute, which exposes both.
        /// </summary>
        public WorkflowMarkupSourceAttribute(string fileName, string md5Digest) { FileName = fileName; }
        public string FileName { get; }
    }
}

namespace System.Workflow.ComponentModel
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Workflow.Runtime;

    /// <summary>
    /// Only two states exist here, unlike the .NET Framework enum, which also has Initialized,
    /// Canceling, Closing and Faulting.
    /// </summary>
    public enum ActivityExecutionStatus { Executing, Closed }

    public sealed class DependencyProperty
    {
        internal Type PropertyType;
        /// <summary>
        /// The name and owner type are ignored, so this stub keeps no Name or OwnerType, unlike the
        /// .NET Framework class.
        /// </summary>
        public static DependencyProperty Register(string name, Type propertyType, Type ownerType) => new DependencyProperty { PropertyType = propertyType };
    }

    public sealed class ActivityExecutionContext
    {
        readonly WorkflowRuntime runtime;
        internal ActivityExecutionContext(WorkflowRuntime runtime, Guid instanceId) { this.runtime = runtime; WorkflowInstanceId = instanceId; }
        public Guid WorkflowInstanceId { get; }
        public object GetService(Type serviceType) => runtime.GetService(serviceType);
    }

    public class Activity
    {
        readonly Dictionary<DependencyProperty, object> values = new();
        public string Name { get; set; }
        public CompositeActivity Parent { get; internal set; }

        public object GetValue(DependencyProperty property) =>
            values.TryGetValue(property, out var value) || !property.PropertyType.IsValueType ? value : Activator.CreateInstance(property.PropertyType);
        public void SetValue(DependencyProperty property, object value) => values[property] = value;

        protected virtual ActivityExecutionStatus Execute(ActivityExecutionContext executionContext) => ActivityExecutionStatus.Closed;
        internal ActivityExecutionStatus Run(ActivityExecutionContext context) => Execute(context);
        internal void Close(ActivityExecutionContext context) => Parent?.ChildClosed(this, context);
    }

    public sealed class ActivityCollection : Collection<Activity>
    {
        readonly CompositeActivity owner;
        internal ActivityCollection(CompositeActivity owner) { this.owner = owner; }
        protected override void InsertItem(int index, Activity item) { item.Parent = owner; base.InsertItem(index, item); }
    }

    public class CompositeActivity : Activity
    {
        public CompositeActivity() { Activities = new ActivityCollection(this); }
        public ActivityCollection Activities { get; }
        public bool CanModifyActivities { get; set; }

        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext) => RunFrom(0, executionContext);

        ActivityExecutionStatus RunFrom(int index, ActivityExecutionContext context)
        {
            for (; index < Activities.Count; index++)
                if (Activities[index].Run(context) == ActivityExecutionStatus.Executing) return ActivityExecutionStatus.Executing;
            return ActivityExecutionStatus.Closed;
        }

        internal virtual void ChildClosed(Activity child, ActivityExecutionContext context)
        {
            if (RunFrom(Activities.IndexOf(child) + 1, context) == ActivityExecutionStatus.Closed) Close(context);
        }
    }
}

namespace System.Workflow.Activities
{
    using System.Linq;
    using System.Workflow.Activities.Rules;
    using System.Workflow.ComponentModel;

    public class SequentialWorkflowActivity : CompositeActivity { }

    public class IfElseBranchActivity : CompositeActivity
    {
        public RuleConditionReference Condition { get; set; }
    }

    public class IfElseActivity : CompositeActivity
    {
        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            var branch = Activities.Cast<IfElseBranchActivity>().FirstOrDefault(b => b.Condition == null || b.Condition.Evaluate(b));
            return branch == null ? ActivityExecutionStatus.Closed : branch.Run(executionContext);
        }

        internal override void ChildClosed(Activity child, ActivityExecutionContext context) => Close(context);
    }

    public class ExternalDataEventArgs : EventArgs
    {
        public ExternalDataEventArgs(Guid instanceId) { InstanceId = instanceId; }
        public Guid InstanceId { get; }
    }

    public class HandleExternalEventActivity : Activity
    {
        public Type InterfaceType { get; set; }
        public string EventName { get; set; }

        protected virtual void OnInvoked(EventArgs e) { }

        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            var externalEvent = InterfaceType.GetEvent(EventName);
            // The service is taken straight from the runtime's services by type, unlike the .NET
            // Framework, which delivers these events through ExternalDataExchangeService and an
            // interface marked ExternalDataExchange.
            var service = executionContext.GetService(InterfaceType);
            Delegate handler = null;
            Action<object, ExternalDataEventArgs> raised = (sender, e) =>
            {
                if (e.InstanceId != executionContext.WorkflowInstanceId) return;
                externalEvent.RemoveEventHandler(service, handler);
                OnInvoked(e);
                Close(executionContext);
            };
            handler = Delegate.CreateDelegate(externalEvent.EventHandlerType, raised, raised.GetType().GetMethod("Invoke"));
            externalEvent.AddEventHandler(service, handler);
            return ActivityExecutionStatus.Executing;
        }
    }
}

namespace System.Workflow.Activities.Rules
{
    using System.Linq;
    using System.Reflection;
    using System.Workflow.ComponentModel;
    using System.Workflow.ComponentModel.Compiler;
    using System.Xml.Linq;

    public class RuleConditionReference
    {
        public string ConditionName { get; set; }

        internal bool Evaluate(Activity activity)
        {
            while (activity.Parent != null) activity = activity.Parent;
            var type = activity.GetType();
            var markup = type.GetCustomAttribute<WorkflowMarkupSourceAttribute>().FileName;
            using var stream = type.Assembly.GetManifestResourceStream(markup.Substring(markup.LastIndexOf('\\') + 1));
            // Only a Property/Value equality read from an XML resource is checked, unlike the .NET
            // Framework, which evaluates CodeDom rule expressions from the workflow's .rules
            // markup.
            var condition = XDocument.Load(stream).Root.Elements("RuleExpressionCondition").Single(c => (string)c.Attribute("Name") == ConditionName);
            return Equals(type.GetProperty((string)condition.Attribute("Property")).GetValue(activity), (string)condition.Attribute("Value"));
        }
    }
}

namespace System.Workflow.Runtime
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Workflow.ComponentModel;

    public class WorkflowRuntime
    {
        readonly List<object> services = new();
        public void AddService(object service) => services.Add(service);
        internal object GetService(Type serviceType) => services.FirstOrDefault(serviceType.IsInstanceOfType);

        public WorkflowInstance CreateWorkflow(Type workflowType, Dictionary<string, object> namedArgumentValues, Guid instanceId)
        {
            var workflow = (Activity)Activator.CreateInstance(workflowType);
            foreach (var argument in namedArgumentValues) workflowType.GetProperty(argument.Key).SetValue(workflow, argument.Value);
            return new WorkflowInstance(workflow, new ActivityExecutionContext(this, instanceId));
        }
    }

    public sealed class WorkflowInstance
    {
        readonly Activity workflow;
        readonly ActivityExecutionContext context;
        internal WorkflowInstance(Activity workflow, ActivityExecutionContext context) { this.workflow = workflow; this.context = context; }
        /// <summary>
        /// Runs synchronously until the first waiting activity, unlike the .NET Framework, whose
        /// default scheduler runs instances on pool threads.
        /// </summary>
        public void Start() => workflow.Run(context);
    }
}
