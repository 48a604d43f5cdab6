/*
 * Lays out and runs one credentials dialog step. LoginPanel stacks login text, enrollment text and
 * one labelled input per valid rule field, then places the authorize text and buttons, sizes the
 * form, and hands it to a DialogRunner. Initialize must run before Process, because Process places
 * the buttons under the group that Initialize set and sized. ArgumentCommand and LengthArgument
 * form a validator tree in which each node checks the first argument, adds messages to a shared
 * list, then runs its children.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Intuit.Payroll.Rules.Api;
using ITools = Intuit.Payroll.ServiceGateway.Util;

internal class LoginPanel : IProcessStep
{
	internal CredentialsForm form;
	internal EfpTransactionWorkflow workflow;
	internal DialogRunner layout;

	internal LoginPanel(EfpTransactionWorkflow workflow)
	{
		this.workflow = workflow;
		layout = new DialogRunner(workflow);
	}

	/// <exclude/>
	public virtual void Prepare()
	{
	}

	public virtual void Initialize()
	{
		CredentialsForm view = form;
		ICredentialData data = workflow.CredentialData;
		// last tracks the lowest placed control. Each step puts its control under it and returns
		// the new lowest one.
		Control last = null;
		view.SetFocusedField(view.FieldsGroup);
		last = PlaceLoginText(view, data, last);
		// If neither text is shown, the fields start under HelpLinkLabel even though it has been
		// hidden.
		last = PlaceEnrollText(view, data, last) ?? view.HelpLinkLabel;
		AddInputFields(ref last);
		view.FieldsGroup.Height = last.Bottom + 20;
	}

	private Control PlaceEnrollText(CredentialsForm view, ICredentialData data, Control last)
	{
		string enrollText = data.Login.EnrollText;
		if (enrollText == null || enrollText.Equals(string.Empty))
		{
			view.HeaderLabel.Hide();
			return last;
		}
		if (view.HeaderLabel == null)
		{
			return last;
		}
		if (last != null)
		{
			// When login text was placed, the enrollment text sits 10 pixels below it; otherwise
			// it keeps its designed position.
			view.HeaderLabel.Top = last.Bottom + 10;
		}
		view.HeaderLabel.Text = enrollText;
		AddHelpLink(view, view.HeaderLabel);
		FitHeight(view.HeaderLabel);
		return view.HeaderLabel;
	}

	private Control PlaceLoginText(CredentialsForm view, ICredentialData data, Control last)
	{
		string loginText = data.Login.LoginText;
		if (loginText == null || loginText.Equals(string.Empty))
		{
			view.HelpLinkLabel.Hide();
			return last;
		}
		if (view.HelpLinkLabel == null)
		{
			return last;
		}
		view.HelpLinkLabel.Text = loginText;
		// The login text gets its help link for every submit method except RecordKind.Begin.
		if (RecordKind.Begin != workflow.SubmitMethod)
		{
			AddHelpLink(view, view.HelpLinkLabel);
		}
		FitHeight(view.HelpLinkLabel);
		return view.HelpLinkLabel;
	}

	/// <exclude/>
	public virtual void Process()
	{
		CredentialsForm view = form;
		ICredentialData data = workflow.CredentialData;
		// The button panel starts 10 pixels under the group that Initialize chose and sized.
		view.ButtonPanel.Top = view.GetFocusedField().Bottom + 10;
		Control last = view.Divider;
		string authorizeText = data.Footer.AuthorizeText;
		// Without authorize text the buttons go 15 pixels under the divider; with it, they go 15
		// pixels under the fitted text.
		if (authorizeText == null || authorizeText.Equals(string.Empty))
		{
			view.TitleLabel.Hide();
		}
		else if (view.TitleLabel != null)
		{
			view.TitleLabel.Text = authorizeText;
			FitHeight(view.TitleLabel);
			last = view.TitleLabel;
		}
		Button okButton = view.OkButton;
		int buttonTop = last.Bottom + 15;
		view.CancelBtn.Top = buttonTop;
		okButton.Top = buttonTop;
		last = view.OkButton;
		view.ButtonPanel.Height = last.Bottom + 8;
		view.SetFocusedField(view.ButtonPanel);
		int bottom = view.GetFocusedField().Bottom;
		// The outer height is the panel bottom plus the frame and caption, measured as the gap
		// between Height and ClientSize.Height.
		view.Height = bottom + (view.Height - view.ClientSize.Height);
	}

	/// <exclude/>
	public void Complete()
	{
		layout.SetDialog(form);
	}

	/// <exclude/>
	public virtual void PositionNext(ref Control ctrl)
	{
	}

	/// <exclude/>
	protected void AddCheckBox(ref Control ctrl)
	{
		CredentialsForm view = form;
		Label label = new Label();
		Control checkBox = new CheckBox();
		// The label and check box sit 10 pixels below ctrl. ctrl then moves to the check box so
		// later placement continues beneath it.
		view.AddValueRow(ref label, ref checkBox);
		checkBox.Name = Module.a("", 13);
		checkBox.Text = Module.a("", 13);
		checkBox.Size = new Size(260, 16);
		label.Top = ctrl.Bottom + 10;
		checkBox.Top = ctrl.Bottom + 10;
		((CheckBox)checkBox).Checked = workflow.IsPending;
		if (((CheckBox)checkBox).Checked)
		{
			((CheckBox)checkBox).CheckState = CheckState.Checked;
		}
		ctrl = checkBox;
	}

	protected virtual void AfterPlace(ref Control ctrl)
	{
	}

	private void AddInputFields(ref Control ctrl)
	{
		ICredentialData data = workflow.CredentialData;
		CredentialsForm view = form;
		int count = data.Login.InputFields.Count;
		for (int index = 0; index < count; index++)
		{
			ICredentialFormInputField field = data.Login.InputFields.Item(index) as ICredentialFormInputField;
			// Null, non-credential and invalid fields are skipped, and so is any field that
			// AddValueRow rejects.
			if (field == null || !field.IsValid)
			{
				continue;
			}
			Label label = new Label();
			Control input = CredentialFieldFactory.CreateFieldControl(field);
			if (!view.AddValueRow(ref label, ref input))
			{
				continue;
			}
			label.Text = field.Label + Module.a("", 6);
			// The gap is 15 pixels only when the loop index is 0. If the first field is skipped,
			// the first placed field gets 10.
			label.Top = ctrl.Bottom + (index == 0 ? 15 : 10);
			input.Top = ctrl.Bottom + (index == 0 ? 15 : 10);
			// The label, not the input, becomes the lowest control, so the next row is measured
			// from the label's bottom.
			ctrl = label;
			view.BindMaskedField(field, input);
			view.RegisterField(field, input);
			AttachValidator(input);
			view.LoadFieldValue(input);
			AddHelpLink(view, input);
			AfterPlace(ref input);
		}
		// Once all fields are placed, PositionNext gets the lowest control so subclasses can add
		// rows below it.
		PositionNext(ref ctrl);
	}

	private void AddHelpLink(CredentialsForm view, Control control)
	{
		// The control's Tag names its help item; when no item is found, no link is added.
		ITools.HelpItem item = ITools.ResourceHelper.GetHelpItem(control.Tag.ToString());
		if (item == null)
		{
			return;
		}
		LinkLabel linkLabel = new LinkLabel();
		linkLabel.Top = control.Top + 3;
		// The link sits 17 pixels right of the control and 3 below its top, in the control's
		// parent, so the control must already have a parent.
		linkLabel.Left = control.Right + 17;
		linkLabel.AutoSize = true;
		linkLabel.Visible = true;
		linkLabel.CausesValidation = false;
		linkLabel.TabStop = false;
		linkLabel.TextAlign = ContentAlignment.TopLeft;
		linkLabel.Font = new Font(ITools.ResourceHelper.GetString(Module.a("", 11)), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		linkLabel.Text = item.value;
		linkLabel.Tag = item.helplink.ToString();
		linkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(view.OnHelpLinkClicked);
		if (control is TextBox)
		{
			TextBox bxInput = (TextBox)control;
			ToolTip toolTip = new ToolTip();
			toolTip.ShowAlways = true;
			// Only text boxes also get a tooltip showing the help item's example.
			toolTip.SetToolTip(bxInput, item.example);
		}
		control.Parent.Controls.Add(linkLabel);
	}

	private void FitHeight(Control control)
	{
		float textWidth;
		int totalWidth;
		using (Graphics graphics = control.CreateGraphics())
		{
			SizeF size = graphics.MeasureString(control.Text, control.Font);
			textWidth = size.Width;
			totalWidth = control.Width;
		}
		// Text that fits on one line leaves the height unchanged.
		if ((int)textWidth <= totalWidth)
		{
			return;
		}
		// Lines are text width over control width, rounded up, plus one extra line per six from
		// six lines on. For example, 1150 over 200 is 5.75, which rounds up to 6, and the extra
		// line makes 7 font heights.
		float pages = textWidth / totalWidth;
		int lines = (int)pages;
		lines += (pages - lines > 0f) ? 1 : 0;
		if (lines >= 6)
		{
			lines += lines / 6;
		}
		int height = control.Font.Height;
		control.Height = lines * height;
	}

	private void AttachValidator(Control control)
	{
		// The first name pair gets the password handler, the second pair the confirm handler, and
		// every other control the generic field handler, so each control receives exactly one.
		if (control.Name == Module.a("ENROLLSAMELPM", 10) || control.Name == Module.a("ENROLLSAMELPM", 10))
		{
			control.Validating += new CancelEventHandler(form.OnPasswordValidating);
			return;
		}
		if (control.Name == Module.a("ENROLLSAMELPM", 10) || control.Name == Module.a("ENROLLSAMELPM", 10))
		{
			control.Validating += new CancelEventHandler(form.OnConfirmPasswordValidating);
			return;
		}
		control.Validating += new CancelEventHandler(form.OnFieldValidating);
	}

	/// <exclude/>
	public IDialogResultProvider GetLayout()
	{
		return layout;
	}
}

/// <summary>
/// Subclasses check the arguments themselves and call ExecuteChildren to run the child rules into
/// the same message list.
/// </summary>
internal abstract class ArgumentCommand : IValidator
{
	private IList<IValidator> _rules;

	protected bool enabled = true;

	public abstract void Validate(string[] args, ref FieldValueList values);

	public ArgumentCommand()
	{
	}

	/// <exclude/>
	public ArgumentCommand(IList<IValidator> rules)
	{
		_rules = rules;
	}

	/// <exclude/>
	public bool IsEnabled()
	{
		return enabled;
	}

	/// <exclude/>
	public void SetEnabled(bool value)
	{
		enabled = value;
	}

	protected bool IsNonEmptyArgument(string str)
	{
		bool hasValue = str != null && !str.Equals(string.Empty);
		// While enabled, every argument, null or empty included, goes on to the length check; only
		// a disabled node requires a value.
		if (IsEnabled())
		{
			return true;
		}
		return hasValue;
	}

	private bool HasChildren()
	{
		if (_rules != null)
		{
			return _rules.Count != 0;
		}
		return false;
	}

	/// <exclude/>
	protected void ExecuteChildren(string[] args, ref FieldValueList values)
	{
		if (values == null)
		{
			// A null list is replaced before any child runs, even when there are no children.
			values = new FieldValueList();
		}
		if (!HasChildren())
		{
			return;
		}
		foreach (IValidator rule in _rules)
		{
			if (rule != null)
			{
				rule.Validate(args, ref values);
			}
		}
	}
}

internal abstract class LengthArgument : ArgumentCommand
{
	private int _minimumLength;
	private int _maximumLength;
	private Severity _boundaryCheckType;
	private static string _strMinFormat;
	private static string _strMaxFormat;
	private static string _strMinMaxFormat;
	private static string _strExactFormat;
	private string _errorMessage = string.Empty;

	/// <summary>
	/// The four message formats are set once for all instances. The min/max format takes two
	/// placeholders, and the others take one.
	/// </summary>
	static LengthArgument()
	{
		_strMinFormat = Module.a("Rkl5dTUxNDY0LUwvODlKd25EQ3RabThKTmIvbzVKd241MDVKWW81UQ==", 1);
		_strMaxFormat = Module.a("Rkl5dTUxNDY2LUwvODlKd25EQ3RabThKVE8vNkpuME01SlZvMDhiOD03Tg==", 1);
		_strMinMaxFormat = Module.a("Rkl5dTUxNDY4LUwvODlKd25EQ3RabThKc20vb0pXbzRFPVEtNEpuME5OPS9UYixKbjBpSmJPby9DSk5ZOTdKTmA4PS82T2U8Ug==", 1);
		_strExactFormat = Module.a("Rkl5dTUxNDcxLUwvODlKd25EQ3RabThKMXU3SlYvOE0vVV9JNVFsZFJVbzdOZUpsMmJlN0pgNTFTYEhxVUpfY2dvV21OJjE1Z20rWXMuak5LWlVaMUpHTUFVKGpLTEModioyISpfMyspNTRDSDQpfTMrNnw0VyspfXo0NDQzZDM0Mmd9cjV5KTg9Nyl9OVErKU83KV83dzY0fk9ZW05HTA==", 1);
	}

	public LengthArgument(int minimumLength, int maximumLength)
	{
		_minimumLength = minimumLength;
		_maximumLength = maximumLength;
		_errorMessage = string.Format(_strMinMaxFormat, _minimumLength, _maximumLength);
		// Equal bounds switch to the exact-length message, while the check stays the range test,
		// so bounds 5 and 5 accept only five characters.
		if (_minimumLength == _maximumLength)
		{
			_errorMessage = string.Format(_strExactFormat, _maximumLength);
		}
		_boundaryCheckType = Severity.Exact;
	}

	public LengthArgument(int length, Severity checkType)
	{
		_boundaryCheckType = checkType;
		// Only Minimum and Maximum set a bound and a message here. Any other severity leaves both
		// bounds at 0 and the message empty.
		switch (checkType)
		{
		case Severity.Minimum:
			_minimumLength = length;
			_errorMessage = string.Format(_strMinFormat, _minimumLength);
			break;
		case Severity.Maximum:
			_maximumLength = length;
			_errorMessage = string.Format(_strMaxFormat, _maximumLength);
			break;
		}
	}

	private void CheckLength(string value, ref FieldValueList values)
	{
		switch (_boundaryCheckType)
		{
		case Severity.Minimum:
			// Minimum treats null as too short, while Maximum lets null pass.
			if (value == null || value.Length < _minimumLength)
			{
				values.Add(_errorMessage);
			}
			break;
		case Severity.Maximum:
			if (value != null && value.Length > _maximumLength)
			{
				values.Add(_errorMessage);
			}
			break;
		case Severity.Exact:
			// Both ends of the range count as valid: with bounds 3 and 5, lengths 3, 4 and 5 pass
			// and null fails.
			if (value == null || value.Length < _minimumLength || value.Length > _maximumLength)
			{
				values.Add(_errorMessage);
			}
			break;
		}
	}

	/// <exclude/>
	public override void Validate(string[] args, ref FieldValueList values)
	{
		if (args == null || args.Length <= 0)
		{
			// With no arguments the message is added and the child rules are not run.
			values.Add(Module.a("", 0));
			return;
		}
		string stringValue = args[0];
		if (IsNonEmptyArgument(stringValue))
		{
			CheckLength(stringValue, ref values);
		}
		// Child rules run after this node's own check, whether or not it added a message.
		ExecuteChildren(args, ref values);
	}
}
