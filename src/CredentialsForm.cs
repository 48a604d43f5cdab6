/*
 * Runs a modal dialog that lays out rows of label and input controls, fills them with defaults or
 * with credential values collected earlier, and checks each field against a validator registered
 * under the control's name. Callers add rows with AddValueRow, register a validator per field with
 * RegisterField, and set initial text with LoadFieldValue. LoadFieldValue ends by calling
 * LoadCredentialValue, so saved values override defaults. The controls array, filled in order by
 * controlsCount, is the shared list that layout, cross-field validation, clearing and
 * CollectCredentials all walk. Clicking OK sets isCancelBtnRequired, which makes the Closing
 * handler validate every field and cancel the close on any failure. Cancel or Escape clears that
 * flag, so the dialog closes without validation.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Intuit.Payroll.ServiceGateway.Api;
using Intuit.Payroll.ServiceGateway.Util;
using Intuit.Payroll.Rules.Api;

/// <summary>
/// Dialog that collects the agency credentials and the signer details.
/// </summary>
internal class CredentialsForm : Form
{
    #region fields

    internal System.Windows.Forms.Label ValueLabel;
    internal System.Windows.Forms.Button CancelBtn;
    internal System.Windows.Forms.Button OkButton;
    internal System.Windows.Forms.Label ErrorLabel;
    internal System.Windows.Forms.Label HeaderLabel;
    internal System.Windows.Forms.Label HelpLinkLabel;
    internal System.Windows.Forms.Label TitleLabel;
    internal System.Windows.Forms.Panel Divider;
    internal System.Windows.Forms.Panel ButtonPanel;
    internal System.Windows.Forms.GroupBox FieldsGroup;
    internal System.Windows.Forms.Button ClearButton;
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Number of rows added so far. It is also the next free index into labels and controls.
    /// </summary>
    private int controlsCount;
    /// <summary>
    /// Vertical distance in pixels between consecutive rows in AddValueRow.
    /// </summary>
    private int controlsGap = 24;
    /// <summary>
    /// Set only by the OK button and cleared by Cancel or Escape. The Closing handler validates
    /// fields only while it is true.
    /// </summary>
    private bool isCancelBtnRequired;
    /// <summary>
    /// Row labels by row index, with 20 slots. Each new row copies the position of the previous
    /// label.
    /// </summary>
    private Label[] labels;
    /// <summary>
    /// Input controls by row index, with 20 slots. Entries past controlsCount stay null, so every
    /// loop over this array skips nulls.
    /// </summary>
    private Control[] controls;
    private Control lastControl;
    /// <summary>
    /// Workflow passed to the constructor. It supplies default values and saved credentials, and
    /// receives the collected credentials and the pending flag.
    /// </summary>
    private EfpTransactionWorkflow authCredContainer;
    internal GroupBox HeaderGroup;
    /// <summary>
    /// Maps a control's Name to the IValidator that RegisterField created for it. The validation
    /// methods look validators up here by that name.
    /// </summary>
    private System.Collections.Hashtable validatorStore;
    private ToolTip toolTip1;
    public ErrorProvider errorProvider;
    internal Control FocusedField;

    #endregion fields

    #region ctor

    /// <summary>
    /// ctor
    /// </summary>
    public CredentialsForm(EfpTransactionWorkflow container)
    {
        // The designer layout must exist before the lines below touch HelpLinkLabel.
        InitializeComponent();

        authCredContainer = container;

        // These sizes limit the dialog to 20 rows; a 21st AddValueRow call would index past the
        // arrays.
        labels = new Label[20];
        controls = new Control[20];
        (HelpLinkLabel as LinkLabel).Links.Clear();
        validatorStore = new System.Collections.Hashtable();
    }

    #endregion ctor

    #region   public & internal functions

    /// <summary>
    /// Default values setting for the controls
    /// </summary>
    public void LoadFieldValue(Control setControl)
    {
        // The control's Name selects which default applies. Names that match no branch get no
        // default and only the saved-value pass below.
        string strFieldKey = setControl.Name;

        if (strFieldKey != null)
        {
            // Set the WebSite Key
            if (strFieldKey == FormConstants.SET_WEBSITE_BTN_NAME)
            {
                // The website control is given the sender email from the service credentials.
                setControl.Text = authCredContainer.ServiceCredentials.SenderEmail;
            }
            else if (strFieldKey == FormConstants.SET_WORK_PHONE_MASKEDTEXTBOX_NAME)
            {
                // The work phone gets a default only for Header and Footer submit kinds; for other
                // kinds it stays as created.
                if (authCredContainer.SubmitMethod == RecordKind.Header || authCredContainer.SubmitMethod == RecordKind.Footer)
                {
                    string phone = authCredContainer.Payment.ContactInformation.Phone;

                    // Four replacements remove the separator characters named by these constants,
                    // leaving only the remaining characters of the contact phone for the masked
                    // box.
                    string strTempPhoneValue = phone.Replace(CredentialFormJBrigeConstants.PHONE_BACKSLASH, string.Empty);
                    strTempPhoneValue = strTempPhoneValue.Replace(CredentialFormJBrigeConstants.HYPHEN, string.Empty);
                    strTempPhoneValue = strTempPhoneValue.Replace(CredentialFormJBrigeConstants.CLOSEBRACKET, string.Empty);
                    strTempPhoneValue = strTempPhoneValue.Replace(CredentialFormJBrigeConstants.OPENBRACKET, string.Empty);
                    setControl.Text = strTempPhoneValue;
                }
            }
            else if (strFieldKey == FormConstants.SET_DATE_SIGNED_TEXTBOX_NAME)
            {
                // The date-signed field defaults to the current time in DATE_FORMAT.
                // CollectCredentials later parses this text back into DateSigned.
                setControl.Text = DateTime.Now.ToString(CredentialFormJBrigeConstants.DATE_FORMAT);
            }
        }

        // Runs after the defaults so that saved non-empty values replace them. Fields that
        // LoadCredentialValue does not handle keep their default.
        this.LoadCredentialValue(setControl);
    }

    /// <summary>
    /// Registers the caret handling events for obscured fields
    /// </summary>
    public void BindMaskedField(ICredentialFormInputField fieldInput, Control setControl)
    {
        // Only obscured fields get the caret handlers. The control passed in must then be a
        // MaskedTextBox, or the casts below throw.
        if (fieldInput.IsObscure)
        {
            ((MaskedTextBox)setControl).KeyDown += new System.Windows.Forms.KeyEventHandler(SelectTextBoxText_KeyDown);
            ((MaskedTextBox)setControl).MouseDown += new MouseEventHandler(SelectTextBoxText_MouseDown);
        }
    }

    /// <summary>
    /// Add all the Validators to Store; Used for Group Level Validation
    /// </summary>
    public void RegisterField(ICredentialFormInputField fieldInput, Control newControl)
    {
        // The validator is stored under the control's Name. Hashtable.Add throws on a duplicate
        // key, so each name can be registered only once.
        string fieldKey = newControl.Name;
        IValidator validator = CredentialRuleFactory.CreateValidationRule(fieldInput, authCredContainer);
        validatorStore.Add(fieldKey, validator);
    }

    /// <summary>
    /// Validate the UI inputs; in this case the control value directly
    /// </summary>
    public bool ValidateField(object sender)
    {
        // Validates one control's text on its own. RegisterField must already have run for this
        // control's Name so that a validator is found.
        Control control = (Control)sender;
        string controlKey = control.Name;
        string controlValue = control.Text;
        string[] inputs = new string[] { controlValue };

        IValidator validator = validatorStore[controlKey] as IValidator;
        FieldValueList info = new FieldValueList();
        // The validator adds its messages to info. Any message means the value failed.
        validator.Validate(inputs, ref info);
        if (info.HasItems())
        {
            // All messages are joined into one error tooltip on the control. Passing an empty
            // string removes the error icon.
            errorProvider.SetError((Control)sender, info.JoinItems());
            return false;
        }
        else
        {
            errorProvider.SetError((Control)sender, string.Empty);
            return true;
        }
    }

    /// <summary>
    /// This function is registered to the Control_Validating event
    /// </summary>
    public void OnFieldValidating(object sender, System.ComponentModel.CancelEventArgs e)
    {
        // The result is ignored and e.Cancel is never set, so focus can still leave an invalid
        // field; only the error icon shows the problem.
        this.ValidateField(sender);
    }

    /// <summary>
    /// Validates the control value with with each other; in this case the base input and the confirm input
    /// </summary>
    public bool ValidateFieldValues(object sender, string targetKey, string targetValue)
    {
        // Validates a field together with its partner field, for example a password and its
        // confirmation, using the source field's validator.
        Control sourceControl = (Control)sender;
        string sourceKey = sourceControl.Name;
        string sourceValue = sourceControl.Text;
        // Picks whichever of the two keys is not the source's own name. Example: with targetKey
        // CONFIRM_PASSWORD and targetValue PASSWORD, a source named PASSWORD gives otherKey
        // CONFIRM_PASSWORD, and a source named CONFIRM_PASSWORD gives otherKey PASSWORD.
        string otherKey = (sourceKey == targetKey) ? targetValue : targetKey;
        string otherValue = string.Empty;
        // If no partner control is found, otherControl stays the source and otherValue stays
        // empty.
        Control otherControl = sourceControl;

        foreach (Control control in controls)
        {
            if (control != null && control.Name == otherKey)
            {
                otherValue = control.Text;
                otherControl = control;
                break;
            }
        }

        string[] inputs;
        // When the partner is the targetValue field and it is still empty, the validator gets only
        // the source value rather than a comparison with an empty partner.
        if (otherKey == targetValue && otherValue == string.Empty)
        {
            inputs = new string[] { sourceValue };
        }
        else
        {
            inputs = new string[] { sourceValue, otherValue };
        }

        IValidator validator = validatorStore[sourceKey] as IValidator;
        FieldValueList info = new FieldValueList();
        validator.Validate(inputs, ref info);
        if (info.HasItems())
        {
            errorProvider.SetError((Control)sender, info.JoinItems());
            return false;
        }
        else
        {
            // On success the errors on both fields are cleared, so fixing either one also removes
            // the stale mismatch error from its partner. On failure only the source field gets the
            // error.
            errorProvider.SetError((Control)sender, string.Empty);
            errorProvider.SetError(otherControl, string.Empty);
            return true;
        }
    }

    /// <summary>
    /// This function is registered to the Password_Validating event
    /// </summary>
    public void OnPasswordValidating(object sender, System.ComponentModel.CancelEventArgs e)
    {
        // Called for the password field. The key pair lets ValidateFieldValues find the
        // confirmation field as the partner.
        this.ValidateFieldValues(sender, CredentialFormJBrigeConstants.CONFIRM_PASSWORD, CredentialFormJBrigeConstants.PASSWORD);
    }

    /// <summary>
    /// This function is registered to the ConfirmPassword_Validating event
    /// </summary>
    public void OnConfirmPasswordValidating(object sender, System.ComponentModel.CancelEventArgs e)
    {
        // Called for the confirmation field with the keys swapped. An empty base password
        // therefore leads to single-value validation.
        this.ValidateFieldValues(sender, CredentialFormJBrigeConstants.PASSWORD, CredentialFormJBrigeConstants.CONFIRM_PASSWORD);
    }

    /// <summary>
    /// Function to add controls to the Form
    /// </summary>
    public bool AddValueRow(ref Label tokenLabel, ref Control inputControl)
    {
        // Places a row below the previous one. The hidden ErrorLabel and ValueLabel act as the
        // position templates for the first row.
        ComboBox inputCB = null;
        tokenLabel.Visible = true;
        tokenLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        tokenLabel.Font = new System.Drawing.Font(ResourceHelper.GetString("SYSTEM_FONT_TYPE"), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

        if (controlsCount == 0)
        {
            // Example for the first row: the label takes ErrorLabel's (8,64) and size 216x16, and
            // the input takes ValueLabel's (232,64).
            tokenLabel.Location = ErrorLabel.Location;

            // 0 index ie. first UI Element of all the Q & A's
            tokenLabel.Size = ErrorLabel.Size;
            tokenLabel.TabIndex = 0;

            // save it in Array so that its location can be referenced later
            labels[0] = tokenLabel;
            lastControl = inputControl;

            // The first control's location is same as that of the value label in the UI
            inputControl.Location = ValueLabel.Location;
        }
        else
        {
            // set the label location with reference to last Label
            tokenLabel.Location = labels[controlsCount - 1].Location;
            tokenLabel.Size = labels[controlsCount - 1].Size;
            // Each later row copies the previous row's position and moves down by controlsGap.
            // Example: the second row's label is at y 88 and the third at y 112.
            tokenLabel.Top = tokenLabel.Location.Y + controlsGap;
            tokenLabel.TabIndex = controlsCount;

            // save it in Array so that its location can be referenced later
            labels[controlsCount] = tokenLabel;

            // set the Control location with reference to last Control
            inputControl.Location = controls[controlsCount - 1].Location;
            inputControl.Top = inputControl.Location.Y + controlsGap;
        }

        // widen the Control to at least the width of the value label
        if (inputControl.Width < ValueLabel.Size.Width)
        {
            // Narrow inputs take ValueLabel's whole Size, so their height also becomes 14.
            inputControl.Size = ValueLabel.Size;
        }

        inputControl.TabIndex = controlsCount;
        // Stores the input at the current index and then advances controlsCount. Label and input
        // share that index as their TabIndex.
        controls[controlsCount++] = inputControl;
        FieldsGroup.Controls.Add(tokenLabel);
        FieldsGroup.Controls.Add(inputControl);
        inputCB = inputControl as ComboBox;
        if (inputCB != null)
        {
            // Combo boxes get their tooltip refreshed on every selection change.
            inputCB.SelectedIndexChanged += new EventHandler(OnSelectedFieldChanged);
        }

        return true;
    }

    /// <summary>
    /// Collects the user inputs from the UI into the agency credentials
    /// </summary>
    public bool CollectCredentials()
    {
        string aKey, aValue;
        // A new credentials object is built on each call. The object held by the workflow is
        // replaced, not updated.
        IEFPAgencyCredentials authorizationObjectData = new EFPAgencyCredentials();
        int j;

        // This is the fallback signing date, used when no date-signed row exists. That row's
        // parsed text replaces it otherwise.
        authorizationObjectData.DateSigned = DateTime.Now;

        // Get the user inputs from the controls
        for (j = 0; j < controlsCount; j++)
        {
            aKey = controls[j].Name;
            aValue = controls[j].Text;

            switch (aKey)
            {
                case FormConstants.SET_USER_ID_COMBOBOX_NAME:
                case FormConstants.SET_USER_ID_TEXTBOX_NAME:
                    // The combo box and the text box for the user ID both write here. If both
                    // exist, the later row wins.
                    authorizationObjectData.UserID = aValue;
                    break;
                case FormConstants.SET_PIN_TEXTBOX_NAME:
                    authorizationObjectData.PIN = aValue;
                    break;
                case FormConstants.SET_PASSWORD_TEXTBOX_NAME:
                    authorizationObjectData.Password = aValue;
                    break;
                case FormConstants.SET_NAME_TEXTBOX_NAME:
                    authorizationObjectData.Name = aValue;
                    break;
                case FormConstants.SET_FIRST_NAME_TEXTBOX_NAME:
                    authorizationObjectData.FirstName = aValue;
                    break;
                case FormConstants.SET_LAST_NAME_TEXTBOX_NAME:
                    authorizationObjectData.LastName = aValue;
                    break;
                case FormConstants.SET_EMAIL_TEXTBOX_NAME:
                    authorizationObjectData.EmailAddress = aValue;
                    break;
                case FormConstants.SET_WORK_PHONE_MASKEDTEXTBOX_NAME:
                case FormConstants.SET_PHONE_TEXTBOX_NAME:
                    authorizationObjectData.PhoneNumber = aValue;
                    break;
                case FormConstants.SET_SIGNATURE_TEXTBOX_NAME:
                    authorizationObjectData.Signature = aValue;
                    break;
                case FormConstants.SET_DATE_SIGNED_TEXTBOX_NAME:
                    // DateTime.Parse uses the current culture to read the field text that
                    // LoadFieldValue filled in DATE_FORMAT.
                    authorizationObjectData.DateSigned = DateTime.Parse(aValue);
                    break;
                case FormConstants.SET_TITLE_COMBOBOX_NAME:
                    authorizationObjectData.Title = aValue;
                    break;
                case FormConstants.CHECK_BOX_NAME: // capture the status of the checkbox
                    // The checkbox state goes to the workflow's IsPending flag rather than to the
                    // credentials. LoadCredentialValue uses that flag to decide whether to restore
                    // values.
                    authCredContainer.IsPending = ((CheckBox)controls[j]).Checked;
                    break;
                case FormConstants.SET_SIGNATURE_SSN_TEXTBOX_NAME:
                    authorizationObjectData.SignatureSSN = aValue;
                    break;
            }
        }

        // Callers receive false regardless of the inputs.
        authCredContainer.AgencyCredentials = authorizationObjectData;
        return false;
    }

    /// <summary>
    /// Function which populates the control with its respective values read from the
    /// UI object instance
    /// </summary>
    public void LoadCredentialValue(Control setControl)
    {
        IEFPAgencyCredentials authorizationObjectData = authCredContainer.AgencyCredentials;

        // Saved values are restored only when the workflow is marked pending and holds
        // credentials.
        if (!authCredContainer.IsPending || authorizationObjectData == null)
        {
            return;
        }

        String aKey = setControl.Name;

        switch (aKey)
        {
            case FormConstants.SET_USER_ID_COMBOBOX_NAME:
            case FormConstants.SET_USER_ID_TEXTBOX_NAME:
                // Only non-empty saved values overwrite the control, so the defaults from
                // LoadFieldValue survive empty ones.
                if (!string.IsNullOrEmpty(authorizationObjectData.UserID))
                    setControl.Text = authorizationObjectData.UserID;
                break;
            case FormConstants.SET_PIN_TEXTBOX_NAME:
            // A confirm PIN field is filled with the same saved PIN, so the confirmation check
            // passes without retyping.
            case FormConstants.SET_CONFIRM_PIN_TEXTBOX_NAME:
                if (!string.IsNullOrEmpty(authorizationObjectData.PIN))
                    setControl.Text = authorizationObjectData.PIN;
                break;
            case FormConstants.SET_PASSWORD_TEXTBOX_NAME:
            // A confirm password field is likewise filled with the saved password.
            case FormConstants.SET_CONFIRM_PASSWORD_TEXTBOX_NAME:
                if (!string.IsNullOrEmpty(authorizationObjectData.Password))
                    setControl.Text = authorizationObjectData.Password;
                break;
            case FormConstants.SET_NAME_TEXTBOX_NAME:
                if (!string.IsNullOrEmpty(authorizationObjectData.Name))
                    setControl.Text = authorizationObjectData.Name;
                break;
            case FormConstants.SET_FIRST_NAME_TEXTBOX_NAME:
                if (!string.IsNullOrEmpty(authorizationObjectData.FirstName))
                    setControl.Text = authorizationObjectData.FirstName;
                break;
            case FormConstants.SET_LAST_NAME_TEXTBOX_NAME:
                if (!string.IsNullOrEmpty(authorizationObjectData.LastName))
                    setControl.Text = authorizationObjectData.LastName;
                break;
            case FormConstants.SET_EMAIL_TEXTBOX_NAME:
                if (!string.IsNullOrEmpty(authorizationObjectData.EmailAddress))
                    setControl.Text = authorizationObjectData.EmailAddress;
                break;
            case FormConstants.SET_WORK_PHONE_MASKEDTEXTBOX_NAME:
                if (!string.IsNullOrEmpty(authorizationObjectData.PhoneNumber))
                    setControl.Text = authorizationObjectData.PhoneNumber;
                break;
            case FormConstants.SET_TITLE_COMBOBOX_NAME:
                if (!string.IsNullOrEmpty(authorizationObjectData.Title))
                    setControl.Text = authorizationObjectData.Title;
                break;
        }
    }

    /// <summary>
    /// Returns the control last stored with SetFocusedField; it is null until something has been
    /// stored.
    /// </summary>
    public Control GetFocusedField()
    {
        return FocusedField;
    }

    public void SetFocusedField(Control value)
    {
        FocusedField = value;
    }

    /// <summary>
    /// Opens the help page referenced by the link label
    /// </summary>
    public void OnHelpLinkClicked(object sender, LinkLabelLinkClickedEventArgs u1)
    {
        // The sender's Tag supplies the relative path of the help page. HelpLinkLabel's Tag is set
        // in InitializeComponent.
        LinkLabel linkLabel = (LinkLabel)sender;
        string relativeWebPath = linkLabel.Tag.ToString();

        HtmlHelpApi.ShowHelp(this,
            this.FieldsGroup,
            ResourceHelper.GetString(CredentialFormJBrigeConstants.termsOfUseLabel),
            relativeWebPath,
            ResultStatus.Timeout
            );
    }

    #endregion public functions

    #region private functions

    /// <summary>
    /// Function to handle the KeyDown event of the Form
    /// </summary>
    private void AuthCredContainerForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
        // KeyPreview is on, so the form sees Escape before the focused control does.
        if (e.KeyCode.Equals(Keys.Escape))
        {
            // Clearing the flag first lets the Closing handler skip validation for this close.
            isCancelBtnRequired = false;
            this.CancelButton.PerformClick();
        }
    }

    /// <summary>
    /// Validates all the fields before the form closes after the save button was pressed
    /// </summary>
    private void AuthCredContainerForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
        // The fields are validated only for a close started by OK. Every other close passes
        // straight through.
        if (!isCancelBtnRequired)
        {
            return;
        }

        // Every field is checked, not just the first failure, so each invalid field gets its error
        // icon in one pass.
        foreach (Control eachControl in controls)
        {
            if (eachControl == null)
            {
                continue;
            }

            // Both members of a pair use the same key order. ValidateFieldValues then finds the
            // partner by whichever name the control has.
            if (eachControl.Name == CredentialFormJBrigeConstants.PASSWORD || eachControl.Name == CredentialFormJBrigeConstants.CONFIRM_PASSWORD)
            {
                if (!ValidateFieldValues(eachControl, CredentialFormJBrigeConstants.CONFIRM_PASSWORD, CredentialFormJBrigeConstants.PASSWORD))
                {
                    e.Cancel = true;
                }
            }
            else if (eachControl.Name == CredentialFormJBrigeConstants.PIN || eachControl.Name == CredentialFormJBrigeConstants.CONFIRM_PIN)
            {
                if (!ValidateFieldValues(eachControl, CredentialFormJBrigeConstants.CONFIRM_PIN, CredentialFormJBrigeConstants.PIN))
                {
                    e.Cancel = true;
                }
            }
            else if (eachControl.Name != FormConstants.CHECK_BOX_NAME)
            {
                if (!ValidateField(eachControl))
                {
                    e.Cancel = true;
                }
            }
        }
    }

    #endregion private functions

    internal void OnSelectedFieldChanged(object sender, System.EventArgs e)
    {
        ComboBox combo = sender as ComboBox;

        if (combo != null)
        {
            // The combo's tooltip is set to its current text after each selection change.
            toolTip1.SetToolTip(combo, combo.Text);
        }
    }

    // On Clear Click
    private void btnClear_Click(object sender, System.EventArgs e)
    {
        // Clears the password pair. Nothing happens when the form has no password field.
        Control passwordControl = null, confirmControl = null;
        foreach (Control eachControl in controls)
        {
            if (eachControl == null)
            {
                continue;
            }

            if (eachControl.Name == CredentialFormJBrigeConstants.PASSWORD)
            {
                passwordControl = eachControl;
            }

            if (eachControl.Name == CredentialFormJBrigeConstants.CONFIRM_PASSWORD)
            {
                confirmControl = eachControl;
            }
        }

        if (passwordControl == null)
        {
            return;
        }

        // Validation is turned off while the fields are emptied and focus moves, then turned back
        // on. This keeps the Validating handlers from flagging the fields that were just cleared.
        passwordControl.CausesValidation = false;
        passwordControl.Text = string.Empty;
        errorProvider.SetError(passwordControl, string.Empty);

        if (confirmControl != null)
        {
            confirmControl.CausesValidation = false;
            confirmControl.Text = string.Empty;
            errorProvider.SetError(confirmControl, string.Empty);
            // Focus goes back to the password field only when a confirmation field also exists.
            passwordControl.Focus();
            confirmControl.CausesValidation = true;
        }

        passwordControl.CausesValidation = true;
    }

    private void btnSave_Click(object sender, System.EventArgs e)
    {
        // Sets the flag that makes the Closing handler validate the fields. Setting DialogResult
        // on a modal form then starts the close.
        isCancelBtnRequired = true;
        DialogResult = System.Windows.Forms.DialogResult.OK;
    }

    private void btnCancel_Click(object sender, System.EventArgs e)
    {
        // The Cancel button already carries DialogResult.Cancel. Clearing the flag makes that
        // close skip validation.
        isCancelBtnRequired = false;
    }

    private void SelectTextBoxText_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
        MaskedTextBox txt = sender as MaskedTextBox;
        // BeginInvoke posts this work to run after the control has handled the key itself, so it
        // adjusts the caret the control has already moved.
        MethodInvoker methodInvoker = new MethodInvoker(() =>
        {
            int selectionStart;
            if (e.KeyCode.Equals(Keys.End))
            {
                // End puts the caret after the last typed character rather than at the end of the
                // mask, with nothing selected.
                txt.Select(txt.Text.Length, 0); // do not select
                return;
            }

            if (e.KeyCode.Equals(Keys.Right))
            {
                selectionStart = txt.SelectionStart;
                // A caret past the typed text is pulled back to the text's end.
                if (selectionStart > txt.Text.Length)
                    selectionStart = txt.Text.Length;

                txt.Select(selectionStart, 0); // do not select
            }
        });
        if (txt != null)
        {
            BeginInvoke(methodInvoker);
        }
    }

    private void SelectTextBoxText_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        MaskedTextBox txt = sender as MaskedTextBox;
        MethodInvoker methodInvoker = new MethodInvoker(() =>
        {
            // After a left click, the caret is moved back to the end of the typed text if it
            // landed beyond it, and any selection is collapsed.
            int selectionStart = txt.SelectionStart;
            if (selectionStart > txt.Text.Length)
                selectionStart = txt.Text.Length;

            txt.Select(selectionStart, 0); // do not select
        });

        if (e.Button == System.Windows.Forms.MouseButtons.Left && txt != null)
        {
            BeginInvoke(methodInvoker);
        }
    }

    /// <summary>
    /// Function to handle the Form closing event
    /// </summary>
    private void AuthCredContainerForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        // When the user closes the dialog with the cancel result, the close is never cancelled
        if (DialogResult == System.Windows.Forms.DialogResult.Cancel)
        {
            // If FormClosing shares its arguments with the earlier Closing handler, this undoes a
            // cancel from that handler. A user close with a Cancel result then goes through even
            // when isCancelBtnRequired is still set from a failed OK.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = false;
            }
        }
    }

    /// <summary>
    /// Disposes the designer container, which owns the tooltip and the error provider.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the fixed layout. CancelBtn, ClearButton and ButtonPanel do not cause validation, so
    /// using them does not validate the focused field. ErrorLabel and ValueLabel stay hidden and
    /// serve as position templates for AddValueRow. KeyPreview lets the form handle Escape, and
    /// both closing handlers are attached here.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.CancelBtn = new System.Windows.Forms.Button();
        this.OkButton = new System.Windows.Forms.Button();
        this.ErrorLabel = new System.Windows.Forms.Label();
        this.HeaderLabel = new System.Windows.Forms.Label();
        this.HelpLinkLabel = new System.Windows.Forms.LinkLabel();
        this.TitleLabel = new System.Windows.Forms.Label();
        this.Divider = new System.Windows.Forms.Panel();
        this.FieldsGroup = new System.Windows.Forms.GroupBox();
        this.ValueLabel = new System.Windows.Forms.Label();
        this.ButtonPanel = new System.Windows.Forms.Panel();
        this.ClearButton = new System.Windows.Forms.Button();
        this.HeaderGroup = new System.Windows.Forms.GroupBox();
        this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
        this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
        this.FieldsGroup.SuspendLayout();
        this.ButtonPanel.SuspendLayout();
        this.SuspendLayout();
        //
        // CancelBtn
        //
        this.CancelBtn.CausesValidation = false;
        this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.CancelBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.CancelBtn.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.CancelBtn.Location = new System.Drawing.Point(607, 56);
        this.CancelBtn.Name = "CancelBtn";
        this.CancelBtn.TabIndex = 31;
        this.CancelBtn.Text = "Cancel";
        this.CancelBtn.Click += new System.EventHandler(this.btnCancel_Click);
        //
        // OkButton
        //
        this.OkButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.OkButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.OkButton.Location = new System.Drawing.Point(527, 56);
        this.OkButton.Name = "OkButton";
        this.OkButton.TabIndex = 30;
        this.OkButton.Text = "OK";
        this.OkButton.Click += new System.EventHandler(this.btnSave_Click);
        //
        // ErrorLabel
        //
        this.ErrorLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.ErrorLabel.Location = new System.Drawing.Point(8, 64);
        this.ErrorLabel.Name = "ErrorLabel";
        this.ErrorLabel.Size = new System.Drawing.Size(216, 16);
        this.ErrorLabel.TabIndex = 35;
        this.ErrorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.ErrorLabel.Visible = false;
        //
        // HeaderLabel
        //
        this.HeaderLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.HeaderLabel.Location = new System.Drawing.Point(8, 40);
        this.HeaderLabel.Name = "HeaderLabel";
        this.HeaderLabel.Size = new System.Drawing.Size(536, 16);
        this.HeaderLabel.TabIndex = 34;
        this.HeaderLabel.Tag = "HeaderText";
        //
        // HelpLinkLabel
        //
        this.HelpLinkLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.HelpLinkLabel.Location = new System.Drawing.Point(8, 20);
        this.HelpLinkLabel.Name = "HelpLinkLabel";
        this.HelpLinkLabel.Size = new System.Drawing.Size(536, 16);
        this.HelpLinkLabel.TabIndex = 33;
        this.HelpLinkLabel.Tag = "TermsOfUse";
        //
        // TitleLabel
        //
        this.TitleLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.TitleLabel.Location = new System.Drawing.Point(8, 16);
        this.TitleLabel.Name = "TitleLabel";
        this.TitleLabel.Size = new System.Drawing.Size(672, 24);
        this.TitleLabel.TabIndex = 40;
        //
        // Divider
        //
        this.Divider.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.Divider.ForeColor = System.Drawing.SystemColors.Control;
        this.Divider.Location = new System.Drawing.Point(0, 5);
        this.Divider.Name = "Divider";
        this.Divider.Size = new System.Drawing.Size(688, 4);
        this.Divider.TabIndex = 51;
        //
        // FieldsGroup
        //
        this.FieldsGroup.BackColor = System.Drawing.Color.Transparent;
        this.FieldsGroup.Controls.Add(this.ValueLabel);
        this.FieldsGroup.Controls.Add(this.HelpLinkLabel);
        this.FieldsGroup.Controls.Add(this.HeaderLabel);
        this.FieldsGroup.Controls.Add(this.ErrorLabel);
        this.FieldsGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.FieldsGroup.ForeColor = System.Drawing.SystemColors.ControlText;
        this.FieldsGroup.Location = new System.Drawing.Point(8, 154);
        this.FieldsGroup.Name = "FieldsGroup";
        this.FieldsGroup.Size = new System.Drawing.Size(688, 192);
        this.FieldsGroup.TabIndex = 52;
        this.FieldsGroup.TabStop = false;
        this.FieldsGroup.Text = "Credentials";
        //
        // ValueLabel
        //
        this.ValueLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.ValueLabel.Location = new System.Drawing.Point(232, 64);
        this.ValueLabel.Name = "ValueLabel";
        this.ValueLabel.Size = new System.Drawing.Size(216, 14);
        this.ValueLabel.TabIndex = 42;
        this.ValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.ValueLabel.Visible = false;
        //
        // ButtonPanel
        //
        this.ButtonPanel.CausesValidation = false;
        this.ButtonPanel.Controls.Add(this.ClearButton);
        this.ButtonPanel.Controls.Add(this.OkButton);
        this.ButtonPanel.Controls.Add(this.CancelBtn);
        this.ButtonPanel.Controls.Add(this.TitleLabel);
        this.ButtonPanel.Controls.Add(this.Divider);
        this.ButtonPanel.Location = new System.Drawing.Point(8, 354);
        this.ButtonPanel.Name = "ButtonPanel";
        this.ButtonPanel.Size = new System.Drawing.Size(688, 88);
        this.ButtonPanel.TabIndex = 53;
        //
        // ClearButton
        //
        this.ClearButton.CausesValidation = false;
        this.ClearButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.ClearButton.Location = new System.Drawing.Point(8, 56);
        this.ClearButton.Name = "ClearButton";
        this.ClearButton.Size = new System.Drawing.Size(125, 23);
        this.ClearButton.TabIndex = 52;
        this.ClearButton.Text = "Clear";
        this.ClearButton.Visible = false;
        this.ClearButton.Click += new System.EventHandler(this.btnClear_Click);
        //
        // HeaderGroup
        //
        this.HeaderGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.HeaderGroup.ForeColor = System.Drawing.SystemColors.ControlText;
        this.HeaderGroup.Location = new System.Drawing.Point(8, 6);
        this.HeaderGroup.Name = "HeaderGroup";
        this.HeaderGroup.Size = new System.Drawing.Size(688, 140);
        this.HeaderGroup.TabIndex = 54;
        this.HeaderGroup.TabStop = false;
        this.HeaderGroup.Text = "Information";
        //
        // errorProvider
        //
        this.errorProvider.ContainerControl = this;
        //
        // CredentialsForm
        //
        this.AcceptButton = this.OkButton;
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
        this.BackColor = System.Drawing.Color.FromArgb(232, 237, 240);
        this.CancelButton = this.CancelBtn;
        this.CausesValidation = false;
        this.ClientSize = new System.Drawing.Size(712, 479);
        this.Controls.Add(this.ButtonPanel);
        this.Controls.Add(this.FieldsGroup);
        this.Controls.Add(this.HeaderGroup);
        this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AuthCredContainerForm_FormClosing);
        this.KeyPreview = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "CredentialsForm";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AuthCredContainerForm_KeyDown);
        this.Closing += new System.ComponentModel.CancelEventHandler(this.AuthCredContainerForm_Closing);
        this.FieldsGroup.ResumeLayout(false);
        this.ButtonPanel.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
