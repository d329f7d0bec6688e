/*
 * Defines a sequential workflow that first runs an import-page activity bound to a form page's
 * btnSubmit button. That activity carries three Control parameters. The workflow then branches: it
 * approves the document when the rule condition "Condition6" holds and rejects it otherwise. The
 * constructor builds this activity tree. Dependency properties hold per-instance values.
 */
namespace MIBERA
{
    using System;
    using System.Workflow.ComponentModel;
    using System.Workflow.ComponentModel.Compiler;
    using System.Workflow.ComponentModel.Serialization;
    using System.Workflow.ComponentModel.Design;
    using System.Workflow.Runtime;
    using System.Workflow.Activities;
    using System.Workflow.Activities.Rules;    
    using MIBERA.Workflow.Activities;   
    using MIBERA.Workflow.DocumentBase;

    /// <summary>
    /// The markup source attribute points at an absolute path under the web root, so the class is
    /// tied to that file location.
    /// </summary>
    [WorkflowMarkupSource(@"C:\inetpub\wwwroot\Workflow\Runtime\CurrentWorkflows\CInetpubwwwrootWorkflowWebUserFormspointernalandexternal.aspx.btnSubmit.xoml", "C9C82A3DF7CC0DB2BD799DFFB1EAE236")]
    public class MyWorkflow : SquentialWF 
    {
        #region Designer generated code
        
        /// <summary>
        /// Activities are created, configured, then nested bottom-up: each action into its branch,
        /// both branches into the if-else, and the import and if-else into the workflow in that
        /// order, so the import runs before the decision. The tree can only be changed while
        /// CanModifyActivities is true, hence it is switched on first and off last.
        /// </summary>
        private void InitializeComponent()
        {
			this.CanModifyActivities = true;
            System.Workflow.Activities.Rules.RuleConditionReference condition2 = new System.Workflow.Activities.Rules.RuleConditionReference();
			MIBERA.Workflow.Activities.Parameter parameter1 = new MIBERA.Workflow.Activities.Parameter();
			MIBERA.Workflow.Activities.Parameter parameter2 = new MIBERA.Workflow.Activities.Parameter();
			MIBERA.Workflow.Activities.Parameter parameter3 = new MIBERA.Workflow.Activities.Parameter();
			System.Collections.Generic.List<MIBERA.Workflow.Activities.Parameter> list1 = new System.Collections.Generic.List<MIBERA.Workflow.Activities.Parameter>();
			this.rejectDocumentActivity1 = new MIBERA.Workflow.Activities.RejectDocumentActivity();
			this.approveDocumentActivity1 = new MIBERA.Workflow.Activities.ApproveDocumentActivity();
			this.ifElseBranchActivity2 = new System.Workflow.Activities.IfElseBranchActivity();
			this.ifElseBranchActivity1 = new System.Workflow.Activities.IfElseBranchActivity();
			this.ifElseActivity1 = new System.Workflow.Activities.IfElseActivity();
			this.importPageActivity1 = new MIBERA.Workflow.Activities.ImportPageActivity();
			// 
			// rejectDocumentActivity1
			// 
			this.rejectDocumentActivity1.ActionTitle = "Reject";
			this.rejectDocumentActivity1.Document = null;
			this.rejectDocumentActivity1.EventName = "RaiseRejectDocumentWorkflowEvent";
			this.rejectDocumentActivity1.InterfaceType = typeof(MIBERA.Workflow.DocumentBase.IDocumentService);
			this.rejectDocumentActivity1.Name = "rejectDocumentActivity1";
			// 
			// approveDocumentActivity1
			// 
			this.approveDocumentActivity1.ActionTitle = "Approve";
			this.approveDocumentActivity1.Document = null;
			this.approveDocumentActivity1.EventName = "RaiseApproveDocumentWorkflowEvent";
			this.approveDocumentActivity1.InterfaceType = typeof(MIBERA.Workflow.DocumentBase.IDocumentService);
			this.approveDocumentActivity1.Name = "approveDocumentActivity1";
			// 
			// ifElseBranchActivity2
			// 
			this.ifElseBranchActivity2.Activities.Add(this.rejectDocumentActivity1);
			this.ifElseBranchActivity2.Name = "ifElseBranchActivity2";
			// 
			// ifElseBranchActivity1
			// 
			this.ifElseBranchActivity1.Activities.Add(this.approveDocumentActivity1);
			condition2.ConditionName = "Condition6";
			this.ifElseBranchActivity1.Condition = condition2;
			this.ifElseBranchActivity1.Name = "ifElseBranchActivity1";
			// 
			// ifElseActivity1
			// 
			this.ifElseActivity1.Activities.Add(this.ifElseBranchActivity1);
			this.ifElseActivity1.Activities.Add(this.ifElseBranchActivity2);
			this.ifElseActivity1.Name = "ifElseActivity1";
			// 
			// importPageActivity1
			// 
			this.importPageActivity1.ActionButton = "btnSubmit";
			parameter1.Name = "chkDelete";
			parameter1.Type = MIBERA.Workflow.Activities.ParameterType.Control;
			parameter1.Value = "";
			parameter2.Name = "ctrsuppliertypeText";
			parameter2.Type = MIBERA.Workflow.Activities.ParameterType.Control;
			parameter2.Value = "";
			parameter3.Name = "ctrsuppliertypeValue";
			parameter3.Type = MIBERA.Workflow.Activities.ParameterType.Control;
			parameter3.Value = "";
			list1.Add(parameter1);
			list1.Add(parameter2);
			list1.Add(parameter3);
			this.importPageActivity1.DynamicProperties = list1;
			this.importPageActivity1.FilePath = @"C:\inetpub\wwwroot\Workflow\web\userforms\pointernalandexternal.aspx";
			this.importPageActivity1.Name = "importPageActivity1";
			// 
			// MyWorkflow
			// 
            this.Activities.Add(this.importPageActivity1);
			this.Activities.Add(this.ifElseActivity1);
			this.Category = MIBERA.Workflow.DocumentBase.Category.DOCUMENT;
			this.Name = "MyWorkflow";
			this.CanModifyActivities = false;

        }

        #endregion

        /// <summary>
        /// Each property is registered against MyWorkflow and read or written through GetValue and
        /// SetValue, so its value lives in the dependency-property store, not a field.
        /// </summary>
        public static DependencyProperty WFInstanceIDProperty = DependencyProperty.Register("WFInstanceID", typeof(System.Guid), typeof(MIBERA.MyWorkflow));

        public System.Guid WFInstanceID
        {
            get
            {
                return ((System.Guid)(base.GetValue(MIBERA.MyWorkflow.WFInstanceIDProperty)));
            }
            set
            {
                base.SetValue(MIBERA.MyWorkflow.WFInstanceIDProperty, value);
            }
        }

        public static DependencyProperty InitiatorProperty = DependencyProperty.Register("Initiator", typeof(string), typeof(MIBERA.MyWorkflow));

        public string Initiator
        {
            get
            {
                return ((string)(base.GetValue(MIBERA.MyWorkflow.InitiatorProperty)));
            }
            set
            {
                base.SetValue(MIBERA.MyWorkflow.InitiatorProperty, value);
            }
        }

        public static DependencyProperty DocumentProperty = DependencyProperty.Register("Document", typeof(IDocument), typeof(MIBERA.MyWorkflow));

        public IDocument Document
        {
            get
            {
                return ((IDocument)(base.GetValue(MIBERA.MyWorkflow.DocumentProperty)));
            }
            set
            {
                base.SetValue(MIBERA.MyWorkflow.DocumentProperty, value);
            }
        }

        /// <summary>
        /// These three string properties share their names with the Control parameters given to the
        /// import activity.
        /// </summary>
        public static DependencyProperty ctrsuppliertypeValueProperty = DependencyProperty.Register("ctrsuppliertypeValue", typeof(System.String), typeof(MIBERA.MyWorkflow));

        public string ctrsuppliertypeValue
        {
            get
            {
                return ((string)(base.GetValue(MIBERA.MyWorkflow.ctrsuppliertypeValueProperty)));
            }
            set
            {
                base.SetValue(MIBERA.MyWorkflow.ctrsuppliertypeValueProperty, value);
            }
        }

        public static DependencyProperty ctrsuppliertypeTextProperty = DependencyProperty.Register("ctrsuppliertypeText", typeof(System.String), typeof(MIBERA.MyWorkflow));

        public string ctrsuppliertypeText
        {
            get
            {
                return ((string)(base.GetValue(MIBERA.MyWorkflow.ctrsuppliertypeTextProperty)));
            }
            set
            {
                base.SetValue(MIBERA.MyWorkflow.ctrsuppliertypeTextProperty, value);
            }
        }

        public static DependencyProperty chkDeleteProperty = DependencyProperty.Register("chkDelete", typeof(System.String), typeof(MIBERA.MyWorkflow));

        public string chkDelete
        {
            get
            {
                return ((string)(base.GetValue(MIBERA.MyWorkflow.chkDeleteProperty)));
            }
            set
            {
                base.SetValue(MIBERA.MyWorkflow.chkDeleteProperty, value);
            }
        }
           
        public MyWorkflow()
        {
            InitializeComponent();
        }

		private MIBERA.Workflow.Activities.RejectDocumentActivity rejectDocumentActivity1;
		private MIBERA.Workflow.Activities.ApproveDocumentActivity approveDocumentActivity1;
		private System.Workflow.Activities.IfElseBranchActivity ifElseBranchActivity2;
		private System.Workflow.Activities.IfElseBranchActivity ifElseBranchActivity1;
		/// <summary>
		/// Branches are tested in the order added: ifElseBranchActivity1 with its rule condition
		/// first, then ifElseBranchActivity2, which has no condition and acts as the fallback.
		/// </summary>
		private System.Workflow.Activities.IfElseActivity ifElseActivity1;
		private MIBERA.Workflow.Activities.ImportPageActivity importPageActivity1;
	}
}
