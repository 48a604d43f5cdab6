/*
 * Builds a Windows Forms input control for one credential form field described by
 * ICredentialFormInputField. CreateFieldControl picks a builder from the field's FieldType string.
 * Both builders apply the same font, use FieldID as both Name and Tag, and copy IsRequired into
 * CausesValidation. The text box builder chooses a masked password box or a plain box and may size
 * it to the field length. The combo box builder fills its list from PossibleFieldValues and widens
 * itself to fit the longest entry.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Intuit.Payroll.Rules.Api;
using Intuit.Payroll.ServiceGateway.Util;

internal class CredentialFieldFactory
{
	/// <summary>
	/// Used both as the mask length of obscured text boxes and as the field length at or above
	/// which width sizing is skipped.
	/// </summary>
	private const int CONTROL_BUFFER = 40;

	public static Control CreateFieldControl(ICredentialFormInputField  inputField)
	{
		string fieldType;
		string message;

		fieldType = inputField.FieldType;

		// Matching is exact and case-sensitive, so any other FieldType, including null, reaches
		// the exception.
		if (fieldType == "TextBox")
		{
			return CreateInputControlTextBox(inputField);
		}
		if (fieldType == "ComboBox")
		{
			return CreateInputControlComboBox(inputField);
		}

		message = String.Format("Unknown input control type: {0}", inputField.FieldType);
		throw new ApplicationException(message);
	}

	private static TextBoxBase CreateInputControlTextBox(ICredentialFormInputField inputField)
	{
		TextBoxBase inputControl;
		System.Text.StringBuilder mask;
		int maskIndex;
		System.Text.StringBuilder widthText;
		int widthTextIndex;

		if(inputField.IsObscure)
		{
			mask = new System.Text.StringBuilder(CONTROL_BUFFER);

			// Forty optional 'C' positions each accept one non-control character, so an obscured
			// entry holds at most 40 characters; the blank PromptChar keeps unfilled positions
			// from showing.
			for(maskIndex = 0; maskIndex < CONTROL_BUFFER; maskIndex++)
			{
				mask.Append('C');
			}

			inputControl = new MaskedTextBox();
			((MaskedTextBox)inputControl).Mask = mask.ToString();
			((MaskedTextBox)inputControl).PromptChar = ' ';
		}
		else
		{
			inputControl = new TextBox();
		}

		inputControl.Font = new System.Drawing.Font(ResourceHelper.GetString("Microsoft Sans Serif"), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		inputControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		inputControl.Name = inputField.FieldID;
		inputControl.Tag = inputField.FieldID.ToString();

		if(inputField.IsObscure)
		{
			((MaskedTextBox)inputControl).PasswordChar = '*';
		}

		// Fields of 40 or more characters keep the default width; shorter ones are sized to a run
		// of wide 'W' glyphs, so for Length 8 the width is the measured pixel width of "WWWWWWWW"
		// in the control font.
		if(inputField.Length < CONTROL_BUFFER)
		{
			Graphics g;
			SizeF widthTextSize;

			widthText = new System.Text.StringBuilder(inputField.Length);

			for(widthTextIndex = 0; widthTextIndex < inputField.Length; widthTextIndex++)
			{
				widthText.Append('W');
			}

			g = inputControl.CreateGraphics();
			widthTextSize = g.MeasureString(widthText.ToString(), inputControl.Font);
			inputControl.Width = widthTextSize.ToSize().Width;
			g.Dispose();
		}

		inputControl.CausesValidation = inputField.IsRequired;

		return inputControl;
	}

	private static ComboBox CreateInputControlComboBox(ICredentialFormInputField inputField)
	{
		ComboBox inputControl;
		System.Drawing.Graphics g;
		int count;
		int offset;
		string possibleFieldValueCandidate;

		inputControl = new ComboBox();
		inputControl.Font = new System.Drawing.Font(ResourceHelper.GetString("Microsoft Sans Serif"), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		inputControl.Name = inputField.FieldID;
		inputControl.Tag = inputField.FieldID.ToString();
		int inputControlWidth = 0;

		g = inputControl.CreateGraphics();
		inputControl.BeginUpdate();

		// Width only grows: a value's measured width plus 4 replaces the current width only if
		// larger, so the box ends at the greater of its default width and the widest item plus 4.
		// Each value is cast to string, so a non-string entry throws.
		for (count = inputField.PossibleFieldValues.Count, offset = 0; offset < count; offset++)
		{

			possibleFieldValueCandidate = (string)inputField.PossibleFieldValues[offset];
			inputControl.Items.Add(possibleFieldValueCandidate);

			{
				SizeF inputControlCandidateWidthSize = g.MeasureString(possibleFieldValueCandidate, inputControl.Font);
				inputControlWidth = inputControlCandidateWidthSize.ToSize().Width + 4;
			}

			if (inputControl.Width >= inputControlWidth)
				continue;

			inputControl.Width = inputControlWidth;
		}

		inputControl.EndUpdate();
		g.Dispose();

		// Users can pick only listed values, not type free text.
		inputControl.DropDownStyle = ComboBoxStyle.DropDownList;
		inputControl.CausesValidation = inputField.IsRequired;

		return inputControl;
	}

}
