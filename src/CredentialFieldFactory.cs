using System;
using System.Drawing;
using System.Windows.Forms;

using Intuit.Payroll.Rules.Api;
using Intuit.Payroll.ServiceGateway.Util;

internal class CredentialFieldFactory
{
	private const int CONTROL_BUFFER = 40;

	public static Control CreateFieldControl(ICredentialFormInputField  inStandFiMintumIDynAInput)
	{
		string iType;
		string stEmInputFieldTypeNameDisplay;

		iType = inStandFiMintumIDynAInput.FieldType;

		if (iType == "TextBox")
		{
			return CreateInputControlPassword(inStandFiMintumIDynAInput);
		}
		if (iType == "ComboBox")
		{
			return CreateInputControlTextBox(inStandFiMintumIDynAInput);
		}

		stEmInputFieldTypeNameDisplay = String.Format("Unknown input control type: {0}", inStandFiMintumIDynAInput.FieldType);
		throw new ApplicationException(stEmInputFieldTypeNameDisplay);
	}

	private static TextBoxBase CreateInputControlPassword(ICredentialFormInputField inputField)
	{
		TextBoxBase inputControl;
		System.Text.StringBuilder inputControlSignature;
		int inputControlSignatureIndex;
		System.Text.StringBuilder inputControlWidthChardAtor;
		int inputControlWidthChardAtorIndex;

		if(inputField.IsObscure)
		{
			inputControlSignature = new System.Text.StringBuilder(CONTROL_BUFFER);

			for(inputControlSignatureIndex = 0; inputControlSignatureIndex < CONTROL_BUFFER; inputControlSignatureIndex++)
			{
				inputControlSignature.Append('C');
			}

			inputControl = new MaskedTextBox();
			((MaskedTextBox)inputControl).Mask = inputControlSignature.ToString();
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

		if(inputField.Length < CONTROL_BUFFER)
		{
			Graphics g;
			SizeF inputControlWidthCharAtorSize;

			inputControlWidthChardAtor = new System.Text.StringBuilder(inputField.Length);

			for(inputControlWidthChardAtorIndex = 0; inputControlWidthChardAtorIndex < inputField.Length; inputControlWidthChardAtorIndex++)
			{
				inputControlWidthChardAtor.Append('W');
			}

			g = inputControl.CreateGraphics();
			inputControlWidthCharAtorSize = g.MeasureString(inputControlWidthChardAtor.ToString(), inputControl.Font);
			inputControl.Width = inputControlWidthCharAtorSize.ToSize().Width;
			g.Dispose();
		}

		inputControl.CausesValidation = inputField.IsRequired;

		return inputControl;
	}

	private static ComboBox CreateInputControlTextBox(ICredentialFormInputField inputField)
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

		inputControl.DropDownStyle = ComboBoxStyle.DropDownList;
		inputControl.CausesValidation = inputField.IsRequired;

		return inputControl;
	}

}
