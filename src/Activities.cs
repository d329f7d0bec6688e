namespace MIBERA.Workflow.Activities
{
    using System;
    using System.Collections.Generic;
    using System.Workflow.Activities;
    using System.Workflow.ComponentModel;
    using MIBERA.Workflow.DocumentBase;

    public class SquentialWF : SequentialWorkflowActivity
    {
        public Category Category { get; set; }
    }

    public enum ParameterType { Control }

    public class Parameter
    {
        public string Name { get; set; }
        public ParameterType Type { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// Sets each workflow property that DynamicProperties names to the value the page posted for
    /// the control of that name, read from the workflow's Document.
    /// </summary>
    public class ImportPageActivity : Activity
    {
        public string ActionButton { get; set; }
        public string FilePath { get; set; }
        public List<Parameter> DynamicProperties { get; set; }

        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            Activity workflow = this;
            while (workflow.Parent != null) workflow = workflow.Parent;
            IDocument document = (IDocument)workflow.GetType().GetProperty("Document").GetValue(workflow);
            foreach (Parameter parameter in DynamicProperties)
                workflow.GetType().GetProperty(parameter.Name).SetValue(workflow, document[parameter.Name]);
            return ActivityExecutionStatus.Closed;
        }
    }

    /// <summary>
    /// Waits for the user's action on the document, then takes the event's document and sets its Status.
    /// </summary>
    public class DocumentActionActivity : HandleExternalEventActivity
    {
        private readonly string status;

        protected DocumentActionActivity(string status)
        {
            this.status = status;
        }

        public string ActionTitle { get; set; }
        public IDocument Document { get; set; }

        protected override void OnInvoked(EventArgs e)
        {
            Document = ((DocumentEventArgs)e).Document;
            Document.Status = status;
        }
    }

    public class ApproveDocumentActivity : DocumentActionActivity
    {
        public ApproveDocumentActivity() : base("Approved") { }
    }

    public class RejectDocumentActivity : DocumentActionActivity
    {
        public RejectDocumentActivity() : base("Rejected") { }
    }
}
