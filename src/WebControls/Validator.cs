/*
 * Validates one target control's value and renders the result, as a Label that works on both the
 * server and the client. It checks a data type, a regular expression, forbidden words, length
 * limits, and an optional comparison against another control or a fixed value, then writes either
 * its normal text or an error message into its own span. Settings live in view state, while
 * isValid and the last failure reason in errMsg are plain per-request fields. OnInit adds the
 * validator to Page.Validators, and OnPreRender decides whether to render uplevel and registers
 * the embedded script. AddAttributesToRender copies the settings onto the tag for that script, and
 * Render chooses the displayed text from IsValid. Validate first runs PropertiesValid, which
 * lazily calls ControlPropertiesValid, and then EvaluateIsValid, which relies on the static
 * CanConvert, Convert and Compare helpers for type-aware parsing and comparison.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing.Design;

[assembly: WebResource("Zenrato.WebControls.Validator.validator.js", "text/javascript")]

namespace Zenrato.WebControls
{
    /// <summary>
    /// 客户端验证控件类
    /// </summary>
    [DefaultProperty("FiledName")]
    public class Validator : Label, IValidator
    {
        /// <summary>
        /// The client-side validator file name.
        /// </summary>
        private const string ValidatorFileName = "WebUIValidation.js";

        /// <summary>
        /// The named client-side script include for validation library scripts.
        /// </summary>
        private const string ValidatorIncludeScriptKey = "ValidatorIncludeScript";

        /// <summary>
        /// The local startup script to support IE 3.02 in IIS virtual folders.
        /// The script block references the include file.
        /// </summary>
        private const string ValidatorLocalStartupScript = @"
<script language=""javascript"" type=""text/javascript"">
<!--
var Page_ValidationActive = false;
if (typeof(clientInformation) != ""undefined"" && clientInformation.appName.indexOf(""Explorer"") != -1) {{
    if (typeof(Page_ValidationVer) == ""undefined"")
        alert(""{0}"");
    else if (Page_ValidationVer != ""{1}"")
        alert(""{2}"");
    else
        ValidatorOnLoad();
}}

function ValidatorOnSubmit() {{
    if (Page_ValidationActive) {{
        return ValidatorCommonOnSubmit();
    }}
    return true;
}}
// -->
</script>
        ";

        /// <summary>
        /// The version of the client-side validation library scripts the Validators need.
        /// </summary>
        private const string ValidatorScriptVersion = "125";

        /// <summary>
        /// The startup script block which runs initialization code. Doesn't reference an include file.
        /// </summary>
        private const string ValidatorStartupScript = @"
<script language=""javascript"" type=""text/javascript"">
<!--
var Page_ValidationActive = false;
if (typeof(clientInformation) != ""undefined"" && clientInformation.appName.indexOf(""Explorer"") != -1) {{
    if ((typeof(Page_ValidationVer) != ""undefined"") && (Page_ValidationVer == ""{0}""))
        ValidatorOnLoad();
}}

function ValidatorOnSubmit() {{
    if (Page_ValidationActive) {{
        return ValidatorCommonOnSubmit();
    }}
    return true;
}}
// -->
</script>
        ";
        /// <summary>
        /// Result of the last Validate call. It is a plain field, not view state, so every request
        /// starts at true from the constructor. Render reads this field directly rather than
        /// through IsValid.
        /// </summary>
        private bool isValid;
        /// <summary>
        /// Set by OnPreRender. Render uses it to tell a normal page lifecycle apart from being
        /// rendered directly by a parent that skipped PreRender.
        /// </summary>
        private bool preRenderCalled;
        /// <summary>
        /// Cache flag for PropertiesValid. OnPreRender and Validate clear it so that
        /// ControlPropertiesValid runs again after control IDs may have changed.
        /// </summary>
        private bool propertiesChecked;
        /// <summary>
        /// Cached result of ControlPropertiesValid, meaningful only while propertiesChecked is
        /// true.
        /// </summary>
        private bool propertiesValid;
        /// <summary>
        /// Decided in OnPreRender by DetermineRenderUplevel, and forced to false when Render runs
        /// without PreRender. It controls whether expando attributes and client scripts are
        /// emitted.
        /// </summary>
        private bool renderUplevel;
        /// <summary>
        /// Reason text from the last failing check in EvaluateIsValid. ErrorMessage appends it to
        /// FiledName when ErrorText is empty, and it stays empty until EvaluateIsValid assigns it
        /// in this request.
        /// </summary>
        private string errMsg;

        /// <summary>
        /// 初始化 <see cref="Zenrato.WebControls.Validator"/> 类的新实例
        /// </summary>
        public Validator()
        {
            // Starting valid means a validator that never ran renders its normal text rather than
            // an error.
            this.isValid = true;
            // propertiesValid starts true, but propertiesChecked false still forces the first read
            // of PropertiesValid to call ControlPropertiesValid.
            this.propertiesChecked = false;
            this.propertiesValid = true;
            this.renderUplevel = false;
            // Red matches the DefaultValue attribute on the ForeColor override, so a designer does
            // not persist red as an explicit setting.
            this.ForeColor = System.Drawing.Color.Red;
            errMsg = "";
        }

        /// <summary>
        /// 要验证的控件的文本表示
        /// </summary>
        [Category("外观"), Description("要验证的控件的文本表示。如：帐号、密码"), DefaultValue(""), Localizable(true)]
        public string FiledName
        {
            get
            {
                // The string settings in this class follow one pattern: read from view state and
                // return String.Empty when the key is unset. Callers can therefore test Length
                // without a null check.
                object filedName = this.ViewState["FiledName"];
                if (filedName != null)
                {
                    return (string)filedName;
                }
                return String.Empty;
            }
            set
            {
                // Written to view state, so the value survives postbacks once view state tracking
                // has started.
                this.ViewState["FiledName"] = value;
            }
        }

        /// <summary>
        /// 当要验证的控件获得焦点时应用于该控件的CSS类名
        /// </summary>
        [Category("外观"), Description("当要验证的控件获得焦点时应用于该控件的CSS类名"), DefaultValue(""), Localizable(true)]
        public string CssClass_OnFocus
        {
            get
            {
                // The view-state key (OnFocusCssClass) differs from the property name. Code that
                // reads view state directly must use the key shown here.
                object onFocusCssClass = this.ViewState["OnFocusCssClass"];
                if (onFocusCssClass != null)
                {
                    return (string)onFocusCssClass;
                }
                return String.Empty;
            }
            set
            {
                // Sent to the client as the onfocuscssclass attribute when non-empty. The server
                // side does not use it.
                this.ViewState["OnFocusCssClass"] = value;
            }
        }

        /// <summary>
        /// 当要验证的控件无效时应用于该控件的CSS类名
        /// </summary>
        [Category("外观"), Description("当要验证的控件无效时应用于该控件的CSS类名"), DefaultValue(""), Localizable(true)]
        public string CssClass_OnError
        {
            get
            {
                // Stored under OnErrorCssClass and forwarded to the client as onerrorcssclass.
                object onErrorCssClass = this.ViewState["OnErrorCssClass"];
                if (onErrorCssClass != null)
                {
                    return (string)onErrorCssClass;
                }
                return String.Empty;
            }
            set
            {
                // Only read back in AddAttributesToRender.
                this.ViewState["OnErrorCssClass"] = value;
            }
        }

        /// <summary>
        /// 当要验证的控件有效时应用于该控件的CSS类名
        /// </summary>
        [Category("外观"), Description("当要验证的控件有效时应用于该控件的CSS类名"), DefaultValue(""), Localizable(true)]
        public string CssClass_OnValid
        {
            get
            {
                // Stored under OnValidCssClass and forwarded to the client as onvalidcssclass.
                object onValidCssClass = this.ViewState["OnValidCssClass"];
                if (onValidCssClass != null)
                {
                    return (string)onValidCssClass;
                }
                return String.Empty;
            }
            set
            {
                this.ViewState["OnValidCssClass"] = value;
            }
        }

        /// <summary>
        /// 当要验证的控件获得焦点时应用于当前验证控件的CSS类名
        /// </summary>
        [Category("外观"), Description("当要验证的控件获得焦点时应用于当前验证控件的CSS类名"), DefaultValue(""), Localizable(true)]
        public string Control_CssClass_OnFocus
        {
            get
            {
                // Stored under ControlOnFocusCssClass. The Control_ prefix in the property name is
                // not part of the key.
                object controlOnFocusCssClass = this.ViewState["ControlOnFocusCssClass"];
                if (controlOnFocusCssClass != null)
                {
                    return (string)controlOnFocusCssClass;
                }
                return String.Empty;
            }
            set
            {
                this.ViewState["ControlOnFocusCssClass"] = value;
            }
        }

        /// <summary>
        /// 当要验证的控件无效时应用于当前验证控件的CSS类名
        /// </summary>
        [Category("外观"), Description("当要验证的控件无效时应用于当前验证控件的CSS类名"), DefaultValue(""), Localizable(true)]
        public string Control_CssClass_OnError
        {
            get
            {
                // Stored under ControlOnErrorCssClass and forwarded as controlonerrorcssclass.
                object controlOnErrorCssClass = this.ViewState["ControlOnErrorCssClass"];
                if (controlOnErrorCssClass != null)
                {
                    return (string)controlOnErrorCssClass;
                }
                return String.Empty;
            }
            set
            {
                this.ViewState["ControlOnErrorCssClass"] = value;
            }
        }

        /// <summary>
        /// 当要验证的控件有效时应用于当前验证控件的CSS类名
        /// </summary>
        [Category("外观"), Description("当要验证的控件有效时应用于当前验证控件的CSS类名"), DefaultValue(""), Localizable(true)]
        public string Control_CssClass_OnValid
        {
            get
            {
                // Stored under ControlOnValidCssClass and forwarded as controlonvalidcssclass.
                object controlOnValidCssClass = this.ViewState["ControlOnValidCssClass"];
                if (controlOnValidCssClass != null)
                {
                    return (string)controlOnValidCssClass;
                }
                return String.Empty;
            }
            set
            {
                this.ViewState["ControlOnValidCssClass"] = value;
            }
        }

        /// <summary>
        /// 要验证的控件的 ID。
        /// </summary>
        /// <value>要验证的控件的 ID。</value>
        [Category("Behavior"), Description("要验证的控件的ID"), DefaultValue(""), TypeConverter(typeof(ValidatedControlConverter))]
        public string ControlToValidate
        {
            get
            {
                // An ID resolved in this validator's NamingContainer by
                // CheckControlValidationProperty and GetControlValidationValue. Leaving it empty
                // makes ControlPropertiesValid throw.
                object controlToValidate = this.ViewState["ControlToValidate"];
                if (controlToValidate != null)
                {
                    return (string)controlToValidate;
                }
                return String.Empty;
            }
            set
            {
                this.ViewState["ControlToValidate"] = value;
            }
        }

        /// <summary>
        /// 要用于比较的控件的 ID。
        /// </summary>
        [Description("用于进行比较的控件的ID。"), Themeable(false), Category("Behavior"), DefaultValue(""), TypeConverter(typeof(ValidatedControlConverter))]
        public string ControlToCompare
        {
            get
            {
                // When non-empty it takes priority over ValueToCompare, both in
                // AddAttributesToRender and in EvaluateIsValid. It may not equal
                // ControlToValidate, compared case-insensitively.
                object controlToCompare = this.ViewState["ControlToCompare"];
                if (controlToCompare != null)
                {
                    return (string)controlToCompare;
                }
                return String.Empty;
            }
            set
            {
                this.ViewState["ControlToCompare"] = value;
            }
        }

        /// <summary>
        /// 用于进行比较的值。
        /// </summary>
        /// <value>用于进行比较的值。</value>
        [Description("用于进行比较的值。"), Category("Behavior"), Themeable(false), DefaultValue("")]
        public string ValueToCompare
        {
            get
            {
                // Used only while ControlToCompare is empty. Unless Operator is DataTypeCheck,
                // ControlPropertiesValid requires it to convert to Type.
                object valueToCompare = this.ViewState["ValueToCompare"];
                if (valueToCompare != null)
                {
                    return (string)valueToCompare;
                }
                return String.Empty;
            }
            set
            {
                this.ViewState["ValueToCompare"] = value;
            }
        }

        /// <summary>
        /// 用于确定有效性的值类型。
        /// </summary>
        [DefaultValue(0), Category("Behavior"), Description("用于确定有效性的值类型。")]
        public ValueType Type
        {
            get
            {
                object type = this.ViewState["Type"];
                if (type != null)
                {
                    return (ValueType)type;
                }
                // The default String makes Convert accept any non-null text.
                return ValueType.String;
            }
            set
            {
                // The enum starts at 1, so 0 or any cast value above Url (10) throws instead of
                // being stored.
                if (value < ValueType.String || value > ValueType.Url)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                this.ViewState["Type"] = value;
            }
        }

        /// <summary>
        /// 用于确定有效性的正则表达式。
        /// </summary>
        /// <value>用于确定有效性的正则表达式。</value>
        [Category("Behavior"), Description("用于确定有效性的正则表达式。"), DefaultValue(""), Editor("System.Web.UI.Design.WebControls.RegexTypeEditor, System.Design, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(UITypeEditor)), Bindable(true)]
        public string ValidationExpression
        {
            get
            {
                object validationExpression = this.ViewState["ValidationExpression"];
                if (validationExpression != null)
                {
                    return (string)validationExpression;
                }
                return String.Empty;
            }
            set
            {
                try
                {
                    // Matching against an empty string makes Regex parse the pattern. A malformed
                    // pattern, or a null one, throws here before anything is stored.
                    Regex.IsMatch(String.Empty, value);
                }
                catch (Exception e)
                {
                    // The parse error is wrapped as HttpException. Because storing happens below,
                    // the previous expression is kept.
                    throw new HttpException("无效的正则表达式", e);
                }
                // Only reached after the pattern has parsed.
                this.ViewState["ValidationExpression"] = value;
            }
        }

        /// <summary>
        /// 用于确定值的最小有效长度。
        /// </summary>
        /// <value>用于确定值的最小有效长度。</value>
        [Category("行为"), Description("用于确定值的最小有效长度。"), DefaultValue(""), Localizable(true)]
        public int MinSize
        {
            get
            {
                object minSize = this.ViewState["MinSize"];
                if (minSize != null)
                {
                    return (int)minSize;
                }
                // With the default of 0, the length test in EvaluateIsValid never fails on the
                // minimum side.
                return 0;
            }
            set
            {
                this.ViewState["MinSize"] = value;
            }
        }

        /// <summary>
        /// 用于确定值的最大有效长度。
        /// </summary>
        /// <value>用于确定值的最大有效长度。</value>
        [Category("行为"), Description("用于确定值的最大有效长度。"), DefaultValue(""), Localizable(true)]
        public int MaxSize
        {
            get
            {
                object maxSize = this.ViewState["MaxSize"];
                if (maxSize != null)
                {
                    return (int)maxSize;
                }
                // The default Int32.MaxValue means no upper limit in EvaluateIsValid. It still
                // passes the MaxSize > 0 test in AddAttributesToRender, so maxsize is written with
                // that value too.
                return Int32.MaxValue;
            }
            set
            {
                this.ViewState["MaxSize"] = value;
            }
        }

        /// <summary>
        /// 客户端自定义验证脚本。
        /// </summary>
        /// <value>客户端自定义验证脚本。</value>
        [Category("行为"), Description("客户端自定义验证脚本。"), DefaultValue(""), Localizable(true)]
        public string ClientValidationFunction
        {
            get
            {
                object clientValidationFunction = this.ViewState["ClientValidationFunction"];
                if (clientValidationFunction != null)
                {
                    // Only forwarded to the client as clientvalidationfunction. EvaluateIsValid
                    // does not call it.
                    return (string)clientValidationFunction;
                }
                return String.Empty;
            }
            set
            {
                this.ViewState["ClientValidationFunction"] = value;
            }
        }

        /// <summary>
        /// 自定义Ajax验证脚本。
        /// </summary>
        /// <value>自定义Ajax验证脚本。</value>
        [Category("行为"), Description("自定义Ajax验证脚本。"), DefaultValue(""), Localizable(true)]
        public string AjaxValidationFunction
        {
            get
            {
                object ajaxValidationFunction = this.ViewState["AjaxValidationFunction"];
                if (ajaxValidationFunction != null)
                {
                    // Only forwarded to the client as ajaxvalidationfunction. No server-side code
                    // here reads it.
                    return (string)ajaxValidationFunction;
                }
                return String.Empty;
            }
            set
            {
                this.ViewState["AjaxValidationFunction"] = value;
            }
        }

        /// <summary>
        /// 控件的文本为空时，验证程序是否验证控件。
        /// </summary>
        /// <value>控件为空时，验证程序是否验证控件。</value>
        [Category("行为"), Description("控件的文本为空时，验证程序是否验证控件。"), DefaultValue(""), Localizable(true)]
        public bool ValidateEmptyText
        {
            get
            {
                object validateEmptyText = this.ViewState["ValidateEmptyText"];
                if (validateEmptyText != null)
                {
                    return (bool)validateEmptyText;
                }
                // With the default false, blank or whitespace-only input passes EvaluateIsValid.
                return false;
            }
            set
            {
                this.ViewState["ValidateEmptyText"] = value;
            }
        }

        /// <summary>
        /// 验证程序所属的组。
        /// </summary>
        [Category("行为"), Description("验证程序所属的组。"), Themeable(false), DefaultValue("")]
        public string ValidationGroup
        {
            get
            {
                object validationGroup = this.ViewState["ValidationGroup"];
                if (validationGroup != null)
                {
                    // Forwarded to the client as validationgroup. Validate itself does not consult
                    // it.
                    return (string)validationGroup;
                }
                return String.Empty;
            }
            set
            {
                this.ViewState["ValidationGroup"] = value;
            }
        }

        /// <summary>当验证的控件获得焦点时，验证控件显示的文本</summary>
        /// <returns>验证程序要检查的字段的显示名称。</returns>
        [Description("当验证的控件获得焦点时，验证控件显示的文本"), DefaultValue("Validator"), Category("Appearance"), PersistenceMode(PersistenceMode.InnerDefaultProperty)]
        public override string Text
        {
            get
            {
                // Label's Text. Render shows it while valid if it is not blank, and
                // AddAttributesToRender sends it as infotext.
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        /// <summary>当验证的控件无效时，验证控件显示的文本</summary>
        [DefaultValue(""), Description("当验证的控件无效时，验证控件显示的文本"), Localizable(true), Category("外观")]
        public string ErrorText
        {
            get
            {
                // When non-empty it replaces the generated message in ErrorMessage.
                object errorText = this.ViewState["ErrorText"];
                if (errorText != null)
                {
                    return (string)errorText;
                }
                return String.Empty;
            }
            set
            {
                this.ViewState["ErrorText"] = value;
            }
        }

        /// <summary>当验证的控件有效时，验证控件显示的文本</summary>
        [DefaultValue(""), Description("当验证的控件有效时，验证控件显示的文本"), Localizable(true), Category("外观")]
        public string ValidText
        {
            get
            {
                // Written by Render while valid, but only when Text is blank and the validator has
                // no child controls.
                object validText = this.ViewState["ValidText"];
                if (validText != null)
                {
                    return (string)validText;
                }
                return String.Empty;
            }
            set
            {
                this.ViewState["ValidText"] = value;
            }
        }

        /// <summary>
        /// 获取或设置为用于错误消息的文本。
        /// </summary>
        /// <returns>在验证失败时显示。 默认值为空字符串 (""")。</returns>
        [Category("Appearance"), Description("当验证的控件无效时，验证控件显示的文本"), DefaultValue(""), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public string ErrorMessage
        {
            get
            {
                // Custom ErrorText wins. Otherwise the field name, a space and errMsg are joined,
                // so this branch always yields at least one character even before any check has
                // run.
                if (ErrorText.Length > 0)
                    return ErrorText;
                else
                    return FiledName + " " + errMsg;
            }
            set
            {
                ;
            }
        }

        /// <summary>表示要验证的控件是否已通过验证</summary>
        [Description("表示要验证的控件是否已通过验证"), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Category("Behavior"), DefaultValue(true)]
        public bool IsValid
        {
            get
            {
                // Backed by the isValid field. Validate resets it to true first, and setting
                // Enabled to false also forces it to true.
                return isValid;
            }
            set
            {
                isValid = value;
            }
        }

        /// <summary>
        /// 对值进行的比较操作。
        /// </summary>
        [Category("Behavior"), Themeable(false), DefaultValue(ValidationCompareOperator.Equal), Description("对值进行的比较操作")]
        public ValidationCompareOperator Operator
        {
            get
            {
                // Defaults to Equal when unset.
                object op = this.ViewState["Operator"];
                if (op != null)
                {
                    return (ValidationCompareOperator)op;
                }
                return ValidationCompareOperator.Equal;
            }
            set
            {
                // Rejects values outside Equal..DataTypeCheck so that Compare's switch always sees
                // a known operator.
                if ((value < ValidationCompareOperator.Equal) || (value > ValidationCompareOperator.DataTypeCheck))
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                this.ViewState["Operator"] = value;
            }
        }

        /// <summary>
        /// 禁止出现的文字。
        /// </summary>
        [Category("Behavior"), Themeable(false), DefaultValue(""), Description("禁止出现的文字,多个文字间用“,”分隔")]
        public string ForbidKey
        {
            get
            {
                // A comma-separated word list. EvaluateIsValid turns each comma into regex
                // alternation and inserts the words as regex syntax, so characters such as . or *
                // keep their regex meaning.
                object forbidKey = this.ViewState["ForbidKey"];
                if (forbidKey != null)
                {
                    return (string)forbidKey;
                }
                return String.Empty;
            }
            set
            {
                this.ViewState["ForbidKey"] = value;
            }
        }

        /// <summary>
        /// 指定我们是否应根据验证程序的 String 值属性来执行区域性固定转换。
        /// </summary>
        [Description("我们是否应根据验证程序的字符串值属性来执行区域性固定转换"), Category("Behavior"), DefaultValue(false), Themeable(false)]
        public bool CultureInvariantValues
        {
            get
            {
                // Affects only ValueToCompare: parsing in ControlPropertiesValid and Compare, and
                // reformatting for the client in AddAttributesToRender.
                object cultureInvariantValues = this.ViewState["CultureInvariantValues"];
                if (cultureInvariantValues != null)
                {
                    return (bool)cultureInvariantValues;
                }
                return false;
            }
            set
            {
                this.ViewState["CultureInvariantValues"] = value;
            }
        }

        /// <summary>
        /// AssociatedControlID 始终设置为“”；
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public override string AssociatedControlID
        {
            get
            {
                // Returns whatever Label holds, which no code here can change because the setter
                // throws.
                return base.AssociatedControlID;
            }
            set
            {
                // Any assignment, including one from markup, throws NotSupportedException.
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// 是否启用客户端脚本验证功能。
        /// </summary>
        [Category("Behavior"), Description("是否启用客户端脚本验证功能"), EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(true)]
        public bool EnableClientScript
        {
            get
            {
                // Defaults to true. It is one of the conditions DetermineRenderUplevel checks
                // before client validation is used.
                object enableScript = this.ViewState["EnableClientScript"];
                if (enableScript != null)
                {
                    return (bool)enableScript;
                }
                return true;
            }
            set
            {
                this.ViewState["EnableClientScript"] = value;
            }
        }

        /// <summary>
        /// 控件的已启用状态
        /// </summary>
        [DefaultValue(true), Description("控件的已启用状态"), Category("Behavior")]
        public override bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                // The new state is applied to the base Label first.
                base.Enabled = value;
                // Disabling also clears a failed state, so a disabled validator always reports
                // valid. Enabling leaves IsValid untouched.
                if (!value)
                {
                    IsValid = true;
                }
            }
        }

        /// <summary>
        ///获取或设置选定列表条目的前景色
        /// </summary>
        [DefaultValue(typeof(System.Drawing.Color), "Red")]
        public override System.Drawing.Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
            }
        }

        /// <summary>
        /// 设置要验证的控件及操作信息
        /// </summary>
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            // Captures the real state before it is flipped for rendering, so the finally block and
            // the enabled attribute can use it.
            bool notEnabled = !this.Enabled;
            if (notEnabled)
            {
                // Temporarily enabling lets the base Label render as an enabled element. The real
                // state is carried by the enabled attribute written below.
                this.Enabled = true;
            }
            try
            {
                // Only uplevel rendering writes the validation attributes. Downlevel browsers get
                // the plain Label attributes from the base call.
                if (this.RenderUplevel)
                {
                    // 获得要验证控件（客户端真正显示的）的ID
                    this.EnsureID();
                    // EnsureID before ClientID gives the control a stable client ID. clientId is
                    // only used when the writer is null.
                    string clientId = this.ClientID;

                    if (ControlToValidate.Length > 0)
                    {
                        // GetControlRenderID returns the target's ClientID, or an empty string if
                        // the ID cannot be resolved.
                        this.AddExpandoAttribute(
                            writer,
                            clientId,
                            "controltovalidate",
                            GetControlRenderID(ControlToValidate));
                    }

                    // 渲染需要显示的样式
                    if (CssClass.Length > 0)
                    {
                        // CssClass is also rendered by the base Label as its class attribute. This
                        // copy is an extra attribute for the client script.
                        this.AddExpandoAttribute(writer, clientId, "cssclass", CssClass);
                    }
                    if(CssClass_OnError.Length > 0)
                    {
                        // Each CSS and text setting below is written only when non-empty, so the
                        // client sees the attribute as absent rather than blank.
                        this.AddExpandoAttribute(writer, clientId, "onerrorcssclass", CssClass_OnError);
                    }
                    if (Control_CssClass_OnError.Length > 0)
                    {
                        this.AddExpandoAttribute(writer, clientId, "controlonerrorcssclass", Control_CssClass_OnError);
                    }
                    if (CssClass_OnFocus.Length > 0)
                    {
                        this.AddExpandoAttribute(writer, clientId, "onfocuscssclass", CssClass_OnFocus);
                    }
                    if (Control_CssClass_OnFocus.Length > 0)
                    {
                        this.AddExpandoAttribute(writer, clientId, "controlonfocuscssclass", Control_CssClass_OnFocus);
                    }
                    if (CssClass_OnValid.Length > 0)
                    {
                        this.AddExpandoAttribute(writer, clientId, "onvalidcssclass", CssClass_OnValid);
                    }
                    if (Control_CssClass_OnValid.Length > 0)
                    {
                        this.AddExpandoAttribute(writer, clientId, "controlonvalidcssclass", Control_CssClass_OnValid);
                    }

                    // 渲染表单项的文本间描述
                    if (FiledName.Length > 0)
                    {
                        // Passed with HTML encoding through the four-argument overload, like all
                        // user-supplied text here.
                        this.AddExpandoAttribute(writer, clientId, "filedname", FiledName);
                    }

                    // 渲染错误信息及相关文字描述
                    if (ErrorMessage.Length > 0)
                    {
                        // Because ErrorMessage always has at least the joining space, this
                        // attribute is always written.
                        this.AddExpandoAttribute(writer, clientId, "errormessage", ErrorMessage);
                    }
                    if (Text.Length > 0)
                    {
                        // Written under the name infotext, not text.
                        AddExpandoAttribute(writer, clientId, "infotext", Text);
                    }
                    if (ErrorText.Length > 0)
                    {
                        AddExpandoAttribute(writer, clientId, "errortext", ErrorText);
                    }
                    if (ValidText.Length > 0)
                    {
                        AddExpandoAttribute(writer, clientId, "validtext", ValidText);
                    }
                    if (!IsValid)
                    {
                        // Written only in the invalid state, as the literal False and without
                        // encoding.
                        this.AddExpandoAttribute(writer, clientId, "isvalid", "False", false);
                    }

                    // 渲染验证控件的状态
                    this.AddExpandoAttribute(writer, clientId, "enabled", (!notEnabled).ToString(), false);
                    // Always written. bool.ToString yields True or False.
                    this.AddExpandoAttribute(writer, clientId, "validateemptytext", ValidateEmptyText.ToString(), false);
                    if (ValidationGroup.Length > 0)
                    {
                        // Omitted when no group is set.
                        this.AddExpandoAttribute(writer, clientId, "validationgroup", ValidationGroup);
                    }

                    // 渲染数据类型
                    this.AddExpandoAttribute(
                        writer,
                        clientId,
                        "datatype",
                        PropertyConverter.EnumToString(typeof(ValueType), Type),
                        false);

                    // 禁止出现的文字
                    if (ForbidKey.Length > 0)
                    {
                        // The raw comma-separated list is sent unchanged.
                        this.AddExpandoAttribute(writer, clientId, "forbidkey", ForbidKey);
                    }


                    // 渲染验证规则
                    if (ValidationExpression.Length > 0)
                    {
                        // The pattern here has already been checked by the ValidationExpression
                        // setter.
                        this.AddExpandoAttribute(writer, clientId, "validationexpression", ValidationExpression);
                    }
                    if (MaxSize > 0)
                    {
                        // The MaxSize > 0 test is true for the unset default, so the attribute
                        // then carries 2147483647.
                        this.AddExpandoAttribute(writer, clientId, "maxsize", MaxSize.ToString());
                    }
                    if (MinSize > 0)
                    {
                        // With the default 0 this attribute is omitted.
                        this.AddExpandoAttribute(writer, clientId, "minsize", MinSize.ToString());
                    }

                    // Comparison data is written for at most one source: the compared control wins
                    // over the fixed value.
                    if (ControlToCompare.Length > 0)
                    {

                        // The compared control's client ID, or empty if it cannot be resolved.
                        this.AddExpandoAttribute(
                            writer,
                            clientId,
                            "controltocompare",
                            this.GetControlRenderID(this.ControlToCompare));
                        // Enum name such as GreaterThan, written unencoded.
                        this.AddExpandoAttribute(
                            writer,
                            clientId,
                            "compareoperator",
                            PropertyConverter.EnumToString(typeof(ValidationCompareOperator), Operator),
                            false);
                    }
                    else if (ValueToCompare.Length > 0)
                    {
                        // Only reached when ControlToCompare is empty.
                        string valueToCompare = ValueToCompare;
                        // An invariant-format value is rewritten in the current culture's format
                        // so the client compares like with like.
                        if (CultureInvariantValues)
                        {
                            // If conversion fails, the rewritten value comes back as an empty
                            // string from System.Convert.ToString on null.
                            valueToCompare = ConvertCultureInvariantToCurrentCultureFormat(valueToCompare, Type);
                        }
                        this.AddExpandoAttribute(writer, clientId, "valuetocompare", valueToCompare);
                        // The same operator attribute as in the control-compare branch.
                        this.AddExpandoAttribute(
                            writer,
                            clientId,
                            "compareoperator",
                            PropertyConverter.EnumToString(typeof(ValidationCompareOperator), Operator),
                            false);
                    }

                    // 自定义验证函数
                    if (ClientValidationFunction.Length > 0)
                    {
                        // Only the function name or script text is passed. It is not run on the
                        // server.
                        this.AddExpandoAttribute(writer, clientId, "clientvalidationfunction", ClientValidationFunction);
                    }

                    // 自定义Ajax验证函数
                    if (AjaxValidationFunction.Length > 0)
                    {
                        this.AddExpandoAttribute(writer, clientId, "ajaxvalidationfunction", AjaxValidationFunction);
                    }
                }

                // Runs for both uplevel and downlevel, after the expandos, so the Label's own id,
                // class and style attributes are added to the same tag.
                base.AddAttributesToRender(writer);
            }
            finally
            {
                // Restoring the disabled state goes through the Enabled setter, which also sets
                // IsValid to true.
                if (notEnabled)
                {
                    this.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Adds an client-only attribute to the tag. The value will be JavaScript-evaluated at runtime.
        /// </summary>
        /// <param name="writer">An <see cref="T:System.Web.UI.HtmlTextWriter"/>. </param>
        /// <param name="controlId">A Control Id.</param>
        /// <param name="attributeName">An attribute name string.</param>
        /// <param name="attributeValue">An attribute value string.</param>
        internal void AddExpandoAttribute(HtmlTextWriter writer, string controlId, string attributeName, string attributeValue)
        {
            // The convenience overload always HTML-encodes the value. Values known to be booleans
            // or enum names use the five-argument form with encode false.
            this.AddExpandoAttribute(writer, controlId, attributeName, attributeValue, true);
        }

        /// <summary>
        /// Adds an client-only attribute to the tag. The value will be JavaScript-evaluated at runtime.
        /// </summary>
        /// <param name="writer">An <see cref="T:System.Web.UI.HtmlTextWriter"/>. </param>
        /// <param name="controlId">A Control Id.</param>
        /// <param name="attributeName">An attribute name string.</param>
        /// <param name="attributeValue">An attribute value string.</param>
        /// <param name="encode">If true, encode the attributeValue as an HTML attribute value.</param>
        internal void AddExpandoAttribute(HtmlTextWriter writer, string controlId, string attributeName, string attributeValue, bool encode)
        {
            // Supplies this control's Page, which the static overload needs only when there is no
            // writer.
            AddExpandoAttribute(this.Page, writer, controlId, attributeName, attributeValue, encode);
        }

        /// <summary>
        /// Adds an client-only attribute to the tag. The value will be JavaScript-evaluated at runtime.  
        /// </summary>
        /// <param name="page">A Page object.</param>
        /// <param name="controlId">A Control Id.</param>
        /// <param name="writer">An <see cref="T:System.Web.UI.HtmlTextWriter"/>. </param>
        /// <param name="attributeName">An attribute name string.</param>
        /// <param name="attributeValue">An attribute value string.</param>
        /// <param name="encode">If true, encode the attributeValue as an HTML attribute value.</param>
        internal static void AddExpandoAttribute(Page page, HtmlTextWriter writer, string controlId, string attributeName, string attributeValue, bool encode)
        {
            // With a writer, the value becomes an ordinary attribute on the tag about to be
            // rendered.
            if (writer != null)
            {
                // encode decides whether the writer HTML-encodes the value.
                writer.AddAttribute(attributeName, attributeValue, encode);
            }
            else
            {
                // Without a writer, the attribute is registered through ClientScriptManager so it
                // is emitted as script targeting controlId.
                page.ClientScript.RegisterExpandoAttribute(controlId, attributeName, attributeValue, encode);
            }
        }

        /// <summary>
        /// 检查验证控件及其要验证的或者要比较的控件是否存在及是否可以进行操作
        /// </summary>
        /// <param name="name">验证控件的ID</param>
        /// <param name="propertyName">验证控件的相关属性名称，包括ControlToValidate,ControlToCompare</param>
        protected void CheckControlValidationProperty(string name, string propertyName)
        {
            // Looks in the NamingContainer, the same scope GetControlValidationValue uses, so IDs
            // are relative to the nearest naming container.
            Control c = this.NamingContainer.FindControl(name);
            // A missing control is a configuration error and is reported by exception, not as an
            // invalid value.
            if (c == null)
            {
                throw new HttpException("无法找到“" + this.ID + "”的 " + propertyName + " 属性所引用的控件 ID“" + name + "”。");
            }
            // The control must declare a ValidationPropertyAttribute naming an existing property,
            // as TextBox does with Text. Otherwise there is no value to read.
            if (GetValidationProperty(c) == null)
            {
                throw new HttpException("无法验证“" + this.ID + "”的 " + propertyName + " 属性引用的“" + name + "”控件。 ");
            }
        }

        /// <summary>
        ///    <see cref="M:Zenrato.WebControls.Validator.EvaluateIsValid"/> 使用的辅助方法 <see cref="T:Zenrato.WebControls.Validator"/> 类。
        /// </summary>
        /// <returns>如果属性有效为 true，否则为 false。</returns>
        /// <exception cref="T:System.Web.HttpException">
        /// <paramref name="ControlToValidate"/> 属性为空<paramref name="ControlToValidate"/> 或 <paramref name="ControlToCompare"/> 引用了未指定的控件，或引用以下控件类型之一：级联式下拉列表菜单、日历、DataGrid、DataList、DetailsView、DropDownList、FormView、GridView、ListBox、RadioButtonList 或 Repeater。
        /// </exception>
        protected virtual bool ControlPropertiesValid()
        {
            // Validate ControlToValidate
            string controlToValidate = this.ControlToValidate;
            // An empty ControlToValidate is rejected here. Validate and Render reach this method
            // through PropertiesValid, so they surface the exception.
            if (controlToValidate.Length == 0)
            {
                throw new HttpException("“" + this.ID + @"”的 ControlToValidate 属性不能为空。");
            }
            // Checks that the target exists and exposes a validation property.
            this.CheckControlValidationProperty(controlToValidate, "ControlToValidate");

            // Validate ControlToCompare
            if (this.ControlToCompare.Length > 0)
            {
                // The compared control must meet the same rules as the validated one.
                this.CheckControlValidationProperty(this.ControlToCompare, "ControlToCompare");
                // IDs are compared ignoring case, so txtA and TXTA count as the same control.
                if (StringComparer.OrdinalIgnoreCase.Equals(this.ControlToValidate, this.ControlToCompare))
                {
                    throw new HttpException("对于 ControlToValidate 和 ControlToCompare，控件“" + this.ID + @"”不能具有相同的值“" + this.ControlToCompare + "”。");
                }
            }

            // Validate ValueToCompare
            if ((this.ControlToCompare.Length == 0) && (this.ValueToCompare.Length > 0)
                && (this.Operator != ValidationCompareOperator.DataTypeCheck)
                && !CanConvert(this.ValueToCompare, this.Type, this.CultureInvariantValues))
            {
                // A fixed comparison value must parse as Type with the CultureInvariantValues
                // setting. For Date this uses Convert, not the looser IsDate.
                throw new HttpException("“" + this.ID + "”的“ValueToCompare”属性的值“" + this.ValueToCompare
                    + "”无法转换为类型“" + PropertyConverter.EnumToString(typeof(ValueType), Type) + "”。 ");
            }

            // Validate Email,Phone,Mobile,Url can not compare
            if((Type == ValueType.Email || Type == ValueType.IDCode || Type == ValueType.Mobile || Type == ValueType.Phone || Type == Validator.ValueType.Url) &&
                (Operator != ValidationCompareOperator.Equal && Operator != ValidationCompareOperator.NotEqual && (ControlToCompare.Length > 0 || ValueToCompare.Length > 0)))
            {
                // Format-only types (IDCode, Email, Phone, Mobile, Url) support only Equal and
                // NotEqual when a comparison source is set, matching the string comparison in
                // Compare.
                throw new HttpException("值类型“" + PropertyConverter.EnumToString(typeof(ValueType), Type) +
                                        "”不支持比较操作“" + PropertyConverter.EnumToString(typeof(ValidationCompareOperator), Operator) + "”");
            }

            // This method only returns true. Every failed rule throws, so PropertiesValid is false
            // only when set that way by other code.
            return true;
        }

        /// <summary>
        ///    <see cref="P:Zenrato.WebControls.Validator.RenderUplevel"/> 属性使用的辅助方法 <see cref="T:Zenrato.WebControls.Validator"/> 类及其派生类。
        /// </summary>
        /// <returns>如果验证程序将在客户端呈现的验证脚本无误为 true，否则为 false。默认值为 true。</returns>
        protected virtual bool DetermineRenderUplevel()
        {
            // WORKAROUND:  Culture handle calendar other than Gregorian.

            if (this.Type == ValueType.Date && DateTimeFormatInfo.CurrentInfo.Calendar.GetType() != typeof(GregorianCalendar))
            {
                // Dates under a non-Gregorian current calendar force downlevel rendering, so
                // validation then happens only on the server.
                return false;
            }

            // Uplevel also needs a request, EnableClientScript, a browser DOM version of at least
            // 4 and ECMAScript 1.2 or later, all taken from the request's browser capabilities.
            Page page = this.Page;
            return (
                       page != null &&
                       page.Request != null &&
                       (EnableClientScript && page.Request.Browser.MSDomVersion.Major >= 4) &&
                       page.Request.Browser.EcmaScriptVersion.CompareTo(new Version(1, 2)) >= 0);
        }

        /// <summary>
        /// 在检验完要验证的控件的属性是否有效后，判断控件的值是否符合验证的规则
        /// </summary>
        /// <returns>如果有效为 true，否则为 false。</returns>
        protected bool EvaluateIsValid()
        {
            // Null means the target control or its validation property could not be found.
            string controlValidationValue = this.GetControlValidationValue(this.ControlToValidate);
            // Whitespace-only input counts as empty. Trimming is used only for this test; the
            // later checks see the untrimmed text.
            if ((controlValidationValue == null) || (controlValidationValue.Trim().Length == 0))
            {
                // The empty-value message is set even when the result is valid. ValidateEmptyText
                // true makes blank input invalid; false makes it valid.
                errMsg = "不能为空";
                // 标准控件是无效的且值为空
                return this.ValidateEmptyText ?false : true;
            }

            // 若控件值无效
            if(!CanConvert(controlValidationValue, this.Type))
            {
                // CanConvert checks the type format first. For example, Type Integer with input
                // 12a fails here before any regex or length rule.
                errMsg = "格式不正确";
                return false;
            }

            // 根据正在表达式进行匹配
            Match match;
            // The custom expression must cover the whole value: with \d+ and input 12ab the match
            // is 12 at index 0 with length 2, not 4, so the value is rejected.
            if (this.ValidationExpression.Length > 0)
            {
                try
                {
                    // 进行匹配
                    match = Regex.Match(controlValidationValue, this.ValidationExpression);
                    // Index and Length checks give a full-string match without the pattern needing
                    // ^ and $.
                    if (!match.Success || match.Index != 0 || match.Length != controlValidationValue.Length)
                    {
                        errMsg = "格式不正确";
                        return false;
                    }
                }
                catch
                {
                    // A regex failure at match time returns invalid and leaves errMsg as it was.
                    return false;
                }
            }

            // 不能出现的文字
            if (ForbidKey.Length > 0)
            {
                try
                {
                    // The leading space gives the lookahead a position before the first real
                    // character, so a value starting with a forbidden word is also caught; input
                    // xcd fails because cd follows x.
                    match = Regex.Match(
                        " " + controlValidationValue,
                        "^(?:(?:.|\n|\u0008)(?!" + ForbidKey.Replace(',', '|') + "))*$",
                        RegexOptions.Compiled | RegexOptions.IgnoreCase);
                    // Matching ignores case, so AB in the input counts for ab in the list.
                    if (!match.Success)
                    {
                        errMsg = "不能出现以下文字：" + ForbidKey;
                        return false;
                    }
                }
                catch
                {
                    // An invalid word list, such as one with an unbalanced bracket, throws when
                    // the regex is built and makes the value invalid.
                    return false;
                }
            }

            // 长度限制
            if (controlValidationValue.Length < MinSize)
            {
                // Length counts UTF-16 characters of the untrimmed value. The MinSize default of 0
                // never fails.
                errMsg = "长度不能少于" + MinSize + "个字符";
                return false;
            }
            // The MaxSize > 0 guard makes 0 or a negative MaxSize mean no upper limit.
            if (MaxSize > 0 && controlValidationValue.Length > MaxSize)
            {
                errMsg = "长度不能多于" + MaxSize + "个字符";
                return false;
            }

            // 如果要比较
            if (this.ControlToCompare.Length > 0 || this.ValueToCompare.Length > 0)
            {
                // Dates rendered downlevel are normalised to short-date text before comparing,
                // unless they already look like three digit groups with one repeated separator.
                bool isLegacyStandardDate = this.Type == ValueType.Date && !this.DetermineRenderUplevel();
                if ((isLegacyStandardDate) && !IsInStandardDateFormat(controlValidationValue))
                {
                    // ConvertToShortDateString leaves the text unchanged if the current culture
                    // cannot parse it.
                    controlValidationValue = ConvertToShortDateString(controlValidationValue);
                }

                // The validated value is always parsed in the current culture. Only a fixed
                // ValueToCompare may be invariant.
                bool valueToCompareCultureInvariant = false; // we need the control value in its current format when we convert it
                string valueToCompare = String.Empty;
                // The compared control wins over ValueToCompare, mirroring AddAttributesToRender.
                if (this.ControlToCompare.Length > 0)
                {
                    // The compared control's value can be null if it has disappeared. Convert then
                    // fails, and Compare treats that as passing.
                    valueToCompare = this.GetControlValidationValue(this.ControlToCompare);
                    if ((isLegacyStandardDate) && !IsInStandardDateFormat(valueToCompare))
                    {
                        valueToCompare = ConvertToShortDateString(valueToCompare);
                    }
                }
                else
                {
                    // Read from view state, which ControlPropertiesValid has already checked to be
                    // convertible unless Operator is DataTypeCheck.
                    valueToCompare = this.ValueToCompare;
                    valueToCompareCultureInvariant = this.CultureInvariantValues;
                }
                // The left side is the validated value, so Operator reads as validated value op
                // reference, for example GreaterThan meaning validated > reference.
                if (!Compare(controlValidationValue, false, valueToCompare, valueToCompareCultureInvariant, this.Operator, this.Type))
                {
                    // Each operator has its own reason text. errMsg is only assigned here on a
                    // failed comparison.
                    switch(this.Operator)
                    {
                        case ValidationCompareOperator.Equal:
                            errMsg = "输入值与参照值数据不一致";
                            break;
                        case ValidationCompareOperator.NotEqual:
                            errMsg = "输入值与参照值数据不能相同";
                            break;
                        case ValidationCompareOperator.GreaterThan:
                            errMsg = "输入值必须大于参照值";
                            break;
                        case ValidationCompareOperator.GreaterThanEqual:
                            errMsg = "输入值必须大于等于参照值";
                            break;
                        case ValidationCompareOperator.LessThan:
                            errMsg = "输入值必须小于参照值";
                            break;
                        case ValidationCompareOperator.LessThanEqual:
                            errMsg = "输入值必须小于等参照值";
                            break;
                        case ValidationCompareOperator.DataTypeCheck:
                            errMsg = "输入值的值类型必须与参照值的值类型相同";
                            break;
                    }
                    // Any failed comparison ends validation as invalid, whichever message was
                    // chosen.
                    return false;
                }
            }

            // 所有判断通过后属性属性值有效
            return true;
        }

        /// <summary>
        /// 检验是否符合email的格式
        /// </summary>
        protected static bool IsEmail(string email)
        {
            // Requires word characters, an @, and a dotted domain with at least one dot after the
            // @; hyphens, plus and dots are allowed between word runs. Case is ignored.
            Match match = Regex.Match(email, @"^\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$", RegexOptions.Compiled | RegexOptions.IgnoreCase);
            return match.Success;
        }

        /// <summary>
        /// 检验是否符合电话手机号的格式
        /// </summary>
        protected static bool IsMobile(string number)
        {
            // Accepts an optional prefix of two or three digits in parentheses, or three digits
            // and a hyphen, then 11 digits starting with 13 or 15.
            Match match = Regex.Match(number, @"^((\(\d{2,3}\))|(\d{3}\-))?1(3|5)\d{9}$");
            return match.Success;
        }

        /// <summary>
        /// 检验是否符合电话座机号及小灵通号码的格式
        /// </summary>
        protected static bool IsPhone(string number)
        {
            // Optional country-style prefix, optional area code beginning with 0 in parentheses or
            // followed by a hyphen, a 7- or 8-digit number not starting with 0, and an optional
            // hyphenated extension of 1 to 4 digits.
            Match match = Regex.Match(number, @"^((\(\d{2,3}\))|(\d{3}\-))?(\(0\d{2,3}\)|0\d{2,3}-)?[1-9]\d{6,7}(\-\d{1,4})?$");
            return match.Success;
        }

        /// <summary>
        /// 检验是否符合url格式
        /// </summary>
        protected static bool IsUrl(string url)
        {
            // The scheme must be one of the listed five, followed by :// and an alphanumeric
            // label, a dot and another alphanumeric run; the rest may be anything except angle
            // brackets and double quotes.
            Match match = Regex.Match(url, @"^(http|https|ftp|mms|rtsp):\/\/[A-Za-z0-9]+\.[A-Za-z0-9]+[\/=\?%\-&_~`@[\]\':+!]*([^<>\""\""])*$", RegexOptions.Compiled | RegexOptions.IgnoreCase);
            return match.Success;
        }

        /// <summary>
        /// 检验是否符合身份证号的格式
        /// </summary>
        protected static bool IsIdCard(string number)
        {
            /*
             前二位	代码	 前二位	代码	 前二位	代码
            11	北京	21	辽宁	33	浙江
            12	天津	22	吉林	34	安微
            13	河北	23	黑龙江	35	福建
            14	山西	31	上海	36	江西
            15	内蒙古	32	江苏	37	山东
            41	河南	50	重庆	62	甘肃
            42	湖北	51	四川	63	青海
            43	湖南	52	邯郸	64	宁夏
            44	广东	53	邯郸	65	新疆
            45	广西	54	西藏	91	国外
            46	海南	61	陕西	 71	台湾
            81	香港	82	澳门	 	 

            18位身份证的验证规则如下：
            1. 前1、2 位数字表示：所在省份的代码；见表1；
            2. 第3、4 位数字表示：所在城市的代码；
            3. 第5、6 位数字表示：所在区县的代码；
            4. 第7~ 14 位数字表示：出生年、月、日；
            5. 第15、16 位数字表示：所在地的派出所的代码；
            6. 第17 位数字表示性别：奇数表示男性，偶数表示女性；
            7. 第18 位数字是校检码：0～9。
            */

            string[] area = {"" , "" , "" , "" , "" , "" , "" , "" , "" , "" ,
                "" , "北京" , "天津" , "河北" , "山西" , "内蒙古","" ,"" ,"" ,"" ,"" ,
                "辽宁" , "吉林" , "黑龙江","" ,"" , "" , "" , "" , "" ,"" , 
                "上海" , "江苏" , "浙江" , "安微" , "福建" , "江西" , "山东","" , "" ,  
                "" , "河南" , "湖北" , "湖南" , "广东" , "广西" , "海南","" , "" ,  
                "" , "重庆" , "四川" , "邯郸" , "邯郸" , "西藏","" , "" ,"" ,"" , "" ,"",  
                "陕西", "甘肃", "青海", "宁夏", "新疆","" ,"" ,"" ,"" ,"" ,
                "台湾","" ,"" ,"" ,"" ,"" ,"" ,"" ,"" ,"" ,
                "香港", "澳门","" ,"" ,"" ,"" ,"" ,"" ,"",""
                ,"国外"};

            // Eleven check characters indexed by the weighted sum modulo 11, and 17 weights, one
            // per leading digit.
            string[] checkDigits = {"1", "0", "x", "9", "8", "7", "6", "5", "4", "3", "2"};
            int[] wi = {7, 9, 10, 5, 8, 4, 2, 1, 6, 3, 7, 9, 10, 5, 8, 4, 2};

            // code becomes the 17-digit body used for the checksum, and dateString the birth date
            // as year-month-day text.
            string code;
            string dateString;

            // 检验身份证是否有15位
            Regex regex = new Regex(
                @"^(\d{2})\d{4}(((\d{2})(\d{2})(\d{2})(\d{3}))|((\d{4})(\d{2})(\d{2})(\d{3}[x\d])))$",
                RegexOptions.Compiled | RegexOptions.IgnoreCase);
            // The pattern accepts 15 digits, or 17 digits followed by a digit or x. Case is
            // ignored, so X is accepted too.
            if (!regex.IsMatch(number))
                return false;
            // Group 1 is the two-digit prefix, which must index a non-empty entry of the area
            // table, with a bounds check first. Groups 4 to 6 hold the two-digit date parts of the
            // 15-digit form, and groups 9 to 11 the four-, two- and two-digit parts of the
            // 18-digit form.
            GroupCollection gc = regex.Match(number).Groups;

            //  检验地区代码是否存在
            if (Int32.Parse(gc[1].Value) >= area.Length || area[Int32.Parse(gc[1].Value)] == "")
                return false;

            //18位身份证 检验身份证日期是否正确
            if (gc[2].Value.Length == 12)
            {
                // For the 18-digit form, the body is everything except the final check character.
                code = number.Substring(0, 17);
                // The date groups are joined with hyphens so IsDate can parse them.
                dateString = gc[9].Value + "-" + gc[10].Value + "-" + gc[11].Value;
            }
            else
            {
                // The 15-digit form is widened to 17 digits by inserting 19 after the first six: 6
                // + 2 + 9 characters.
                code = number.Substring(0, 6) + "19" + number.Substring(6);
                // The two-digit year of the 15-digit form is read as 19yy.
                dateString = "19" + gc[4].Value + "-" + gc[5].Value + "-" + gc[6].Value;
            }
            // Impossible dates, such as month 13, fail here through DateTime.Parse in the current
            // culture.
            if (!IsDate(dateString))
                return false;

            // 生成18位身份证及与输入的18位（若为15位，则前进加19）身份证的 最后一位（校验码）是否一致
            int sum = 0;
            // Loops over the 17 body digits, multiplying each by its weight.
            for (int i = 0; i <= 16; i++)
            {
                // Each character is parsed alone. The regex above guarantees they are digits.
                sum += Int32.Parse(code.Substring(i, 1)) * wi[i];
            }
            // Worked example: a sum of 123 gives 123 % 11 = 2, so the expected check character is
            // x.
            code = code + checkDigits[sum % 11];

            // && binds tighter than ||, so any 15-digit input that got this far is accepted. An
            // 18-digit input must equal the rebuilt code, ignoring case, which allows X for x.
            if (number.Length == 15 || number.Length == 18 && String.Equals(number, code, StringComparison.OrdinalIgnoreCase))
                return true;
            return false;
        }

        /// <summary>
        /// 检验根据文本值生成的日期是否可以有效转换
        /// </summary>
        protected static bool IsDate(string date)
        {
            // Uses DateTime.Parse with the current culture, so the accepted forms follow the
            // server's culture settings.
            try
            {
                DateTime.Parse(date);
                return true;
            }
            catch
            {
                // Any parse failure becomes false rather than an exception.
                return false;
            }
        }

        /// <summary>
        /// 获取要验证的控件相应在浏览器中显示的 id 值
        /// </summary>
        protected string GetControlRenderID(string name)
        {
            // Uses this control's FindControl rather than the NamingContainer directly.
            Control c = this.FindControl(name);
            if (c == null)
            {
                // An unresolved ID renders as an empty attribute value rather than throwing.
                return String.Empty;
            }
            // ClientID is the id the browser sees, which can differ from the server ID inside
            // naming containers.
            return c.ClientID;
        }

        /// <summary>
        /// 获取要验证的备选容器中控件的值
        ///    <see cref="M:Zenrato.WebControls.Validator.EvaluateIsValid"/>  进行的辅助检验之一 
        /// <see cref="T:Zenrato.WebControls.Validator"/> 类。
        /// </summary>
        protected string GetControlValidationValue(string name)
        {
            // Resolved in the NamingContainer, matching CheckControlValidationProperty.
            Control c = this.NamingContainer.FindControl(name);
            if (c == null)
            {
                // Null is treated by EvaluateIsValid as an empty value.
                return null;
            }
            PropertyDescriptor prop = GetValidationProperty(c);
            if (prop == null)
            {
                return null;
            }
            // The value is read through the property named by the control's
            // ValidationPropertyAttribute, for example Text on a TextBox.
            object value = prop.GetValue(c);
            // List controls can expose a ListItem; its Value, not its display text, is what gets
            // validated.
            if (value is ListItem)
            {
                return ((ListItem)value).Value;
            }
            if (value != null)
            {
                return value.ToString();
            }
            // A null property value becomes an empty string, unlike the null returned for a
            // missing control.
            return String.Empty;
        }

        /// <summary>
        /// 获得要验证的控件及其类型及其他信息
        ///    <see cref="M:Zenrato.WebControls.Validator.EvaluateIsValid"/> 进行的辅助验证之一<see cref="T:Zenrato.WebControls.Validator"/> 类。
        /// </summary>
        public static PropertyDescriptor GetValidationProperty(object component)
        {
            // TypeDescriptor reads attributes declared on the component's type, including
            // inherited ones.
            ValidationPropertyAttribute attribute = (ValidationPropertyAttribute)TypeDescriptor.GetAttributes(component)[typeof(ValidationPropertyAttribute)];
            // A missing attribute or name yields null, which callers treat as not validatable.
            if ((attribute != null) && (attribute.Name != null))
            {
                // The indexer returns null if no property of that name exists.
                return TypeDescriptor.GetProperties(component)[attribute.Name];
            }
            return null;
        }

        /// <summary>
        /// 根据操作模式进行两个具有相同类型值得比较，如等于、大于等判断真伪值
        ///    <see cref="M:Zenrato.WebControls.Validator.EvaluateIsValid"/> 进行的辅助验证之一<see cref="T:Zenrato.WebControls.Validator"/> 类 <see cref="P:Zenrato.WebControls.Validator.CultureInvariantValues"/> false 属性。
        /// </summary>
        protected static bool Compare(string leftText, string rightText, ValidationCompareOperator op, ValueType type)
        {
            // Neither side is parsed as culture-invariant in this overload.
            return Compare(leftText, false, rightText, false, op, type);
        }

        /// <summary>
        /// 根据操作模式进行两个具有相同类型值得比较，如等于、大于等判断真伪值
        ///    <see cref="M:Zenrato.WebControls.Validator.EvaluateIsValid"/> 进行的辅助验证之一<see cref="T:Zenrato.WebControls.Validator"/> 类。
        /// </summary>
        protected static bool Compare(string leftText, bool cultureInvariantLeftText, string rightText, bool cultureInvariantRightText, ValidationCompareOperator op, ValueType type)
        {
            object left;
            object right;
            // If the left value does not parse as the type, the comparison fails.
            if (!Convert(leftText, type, cultureInvariantLeftText, out left))
            {
                return false;
            }
            // DataTypeCheck only requires the left value to parse, so the right value is ignored.
            if (op == ValidationCompareOperator.DataTypeCheck)
            {
                return true;
            }
            // A right value that does not parse counts as passing; only the left side's parse
            // failure fails.
            if (!Convert(rightText, type, cultureInvariantRightText, out right))
            {
                return true;
            }

            int compareResult;
            switch (type)
            {
                case ValueType.String:
                    // Case-sensitive comparison using the current culture's ordering.
                    compareResult = String.Compare((string)left, (string)right, false, CultureInfo.CurrentCulture);
                    break;
                case ValueType.Integer:
                    // The right value is boxed. Convert produced the same type for both sides, so
                    // CompareTo accepts it.
                    compareResult = ((int)left).CompareTo(right);
                    break;
                case ValueType.Double:
                    compareResult = ((double)left).CompareTo(right);
                    break;
                case ValueType.Date:
                    // Dates compare by their DateTime value, so differently formatted texts of the
                    // same day are equal.
                    compareResult = ((DateTime)left).CompareTo(right);
                    break;
                case ValueType.Currency:
                    compareResult = ((Decimal)left).CompareTo(right);
                    break;
                case ValueType.Email:
                    // Format-only types compare the raw text ignoring case. Any operator other
                    // than Equal or NotEqual returns false.
                    return (String.Compare(leftText, rightText, true) == 0 && op == ValidationCompareOperator.Equal)
                        ||(String.Compare(leftText, rightText, true) != 0 && op == ValidationCompareOperator.NotEqual);
                case ValueType.IDCode:
                    return (String.Compare(leftText, rightText, true) == 0 && op == ValidationCompareOperator.Equal)
                        || (String.Compare(leftText, rightText, true) != 0 && op == ValidationCompareOperator.NotEqual);
                case ValueType.Url:
                    return (String.Compare(leftText, rightText, true) == 0 && op == ValidationCompareOperator.Equal)
                        || (String.Compare(leftText, rightText, true) != 0 && op == ValidationCompareOperator.NotEqual);
                case ValueType.Mobile:
                    // Mobile numbers compare only their last 11 characters, so (86)13500000000 and
                    // 13500000000 both reduce to 13500000000 and are equal.
                    string leftNumber = ConvertMobile(leftText);
                    string rightNumber = ConvertMobile(rightText);
                    return (String.Compare(leftNumber, rightNumber, true) == 0 && op == ValidationCompareOperator.Equal)
                        || (String.Compare(leftNumber, rightNumber, true) != 0 && op == ValidationCompareOperator.NotEqual);
                case ValueType.Phone:
                    // Phone numbers compare the full text ignoring case, so (010)1234567 and
                    // 010-1234567 differ.
                    return (String.Compare(leftText, rightText, true) == 0 && op == ValidationCompareOperator.Equal)
                        || (String.Compare(leftText, rightText, true) != 0 && op == ValidationCompareOperator.NotEqual);
                default:
                    // Any other type is treated as passing.
                    return true;
            }
            // Reached only for String, Integer, Double, Date and Currency, where compareResult is
            // set.
            switch (op)
            {
                case ValidationCompareOperator.Equal:
                    return (compareResult == 0);
                case ValidationCompareOperator.NotEqual:
                    return (compareResult != 0);
                case ValidationCompareOperator.GreaterThan:
                    return (compareResult > 0);
                case ValidationCompareOperator.GreaterThanEqual:
                    return (compareResult >= 0);
                case ValidationCompareOperator.LessThan:
                    return (compareResult < 0);
                case ValidationCompareOperator.LessThanEqual:
                    return (compareResult <= 0);
                default:
                    // Operators outside the six ordered ones pass.
                    return true;
            }
        }

        /// <summary>
        /// 判断能否根据值类型将一个文字值转换为一个相应的对象。
        /// </summary>
        /// <returns>如果转换有效为 true，否则为 false。</returns>
        /// <param name="text">要判断对象的字符串。</param>
        /// <param name="type">转换的目标值类型 <see cref="T:Zenrato.WebControls.Validator"/>.</param>
        public static bool CanConvert(string text, ValueType type)
        {
            // Parses as current-culture text.
            return CanConvert(text, type, false);
        }

        /// <summary>
        /// 判断能否根据值类型将一个文字值转换为一个相应的对象，如果是转换Currency，Double，Date，Integer 和 String
        /// 则是否为文化不变项
        /// </summary>
        /// <returns>如果转换有效为 true，否则为 false。</returns>
        /// <param name="text">要判断对象的字符串。</param>
        /// <param name="type">转换的目标值类型 <see cref="T:Zenrato.WebControls.Validator"/>.</param>
        /// <param name="cultureInvariant">判断文化不变项</param>
        public static bool CanConvert(string text, ValueType type, bool cultureInvariant)
        {
            // destValue only receives the discarded output of Convert.
            object destValue = null;
            switch(type)
            {
                // Format types are checked by their dedicated patterns, not by Convert.
                case ValueType.IDCode:
                    return IsIdCard(text);
                case ValueType.Date:
                    // Date validity here uses DateTime.Parse in the current culture, a looser test
                    // than the ConvertDate path Compare uses later.
                    return IsDate(text);
                case ValueType.Email:
                    return IsEmail(text);
                case ValueType.Phone:
                    return IsPhone(text);
                case ValueType.Mobile:
                    return IsMobile(text);
                case ValueType.Url:
                    return IsUrl(text);
            }
            // String, Integer, Double and Currency go through Convert. String accepts any non-null
            // text.
            return Convert(text, type, cultureInvariant, out destValue);
        }

        /// <summary>
        /// 判断能否根据值类型将一个文字值转换为一个相应的对象，该函数主要用于
        ///    <see cref="M:Zenrato.WebControls.Validator.EvaluateIsValid"/>  和 <see cref="T:Zenrato.WebControls.Validator"/>类 <see cref="M:Zenrato.WebControls.Validator.CanConvert(System.String,Zenrato.WebControls.Validator.ValueType)"/>.
        /// </summary>
        /// <returns>如果转换有效为 true，否则为 false。</returns>
        /// <param name="text">要判断对象的字符串。</param>
        /// <param name="type">转换的目标值类型 <see cref="T:Zenrato.WebControls.Validator"/>.</param>
        /// <param name="value">要输出的对象</param>
        protected static bool Convert(string text, ValueType type, out object value)
        {
            // Parses as current-culture text.
            return Convert(text, type, false, out value);
        }

        /// <summary>
        /// 判断能否根据值类型将一个文字值转换为一个相应的对象，该函数主要用于
        ///   <see cref="M:Zenrato.WebControls.Validator.EvaluateIsValid"/> 和 <see cref="T:Zenrato.WebControls.Validator"/> 类。
        /// </summary>
        /// <returns>如果转换有效为 true，否则为 false。</returns>
        /// <param name="text">要判断对象的字符串。</param>
        /// <param name="type">转换的目标值类型 <see cref="T:Zenrato.WebControls.Validator"/>.</param>
        /// <param name="cultureInvariant">判断文化不变项</param>
        /// <param name="value">要输出的对象</param>
        protected static bool Convert(string text, ValueType type, bool cultureInvariant, out object value)
        {
            // The value is reset first, so any early exit reports failure through value staying
            // null.
            value = null;
            try
            {
                switch (type)
                {
                    case ValueType.String:
                        // A null text leaves value null, so even String fails on null.
                        value = text;
                        break;

                    case ValueType.Integer:
                        // Invariant parsing with default integer styles: 1,000 throws and is
                        // caught, and 99999999999 overflows and is caught.
                        value = Int32.Parse(text, CultureInfo.InvariantCulture);
                        break;

                    case ValueType.Double:
                        {
                            // ConvertDouble normalises culture text to an invariant form such as
                            // -0.5 before parsing. A null result leaves value null.
                            string convertedText = cultureInvariant ? ConvertDouble(text, CultureInfo.InvariantCulture.NumberFormat) : ConvertDouble(text, NumberFormatInfo.CurrentInfo);
                            if (convertedText != null)
                            {
                                value = Double.Parse(convertedText, CultureInfo.InvariantCulture);
                            }
                            break;
                        }

                    case ValueType.Date:
                        if (cultureInvariant)
                        {
                            // Invariant dates must be year-first, as the ymd order makes
                            // ConvertDate demand.
                            value = ConvertDate(text, "ymd");
                        }
                        else if (DateTimeFormatInfo.CurrentInfo.Calendar.GetType() != typeof(GregorianCalendar))
                        {
                            // Non-Gregorian calendars skip the pattern-based parser and use the
                            // culture's own parsing.
                            value = DateTime.Parse(text, CultureInfo.CurrentCulture);
                        }
                        else
                        {
                            string dateElementOrder = GetDateElementOrder();
                            // For Gregorian calendars, the element order is taken from the current
                            // short date pattern.
                            value = ConvertDate(text, dateElementOrder);
                        }
                        break;

                    case ValueType.Currency:
                        {
                            // ConvertCurrency strips group separators and unifies the decimal
                            // separator to a dot, e.g. 1,234.50 becomes 1234.50 in an en-US-style
                            // culture.
                            string convertedText = cultureInvariant ? ConvertCurrency(text, CultureInfo.InvariantCulture.NumberFormat) : ConvertCurrency(text, NumberFormatInfo.CurrentInfo);
                            if (convertedText != null)
                            {
                                value = Decimal.Parse(convertedText, CultureInfo.InvariantCulture);
                            }
                            break;
                        }
                    case ValueType.Email:
                        // Format types carry their text unchanged. Their format checks live in
                        // CanConvert.
                        value = text;
                        break;
                    case ValueType.IDCode:
                        value = text;
                        break;
                    case ValueType.Mobile:
                        value = text;
                        break;
                    case ValueType.Phone:
                        value = text;
                        break;
                    case ValueType.Url:
                        value = text;
                        break;
                }
            }
            catch
            {
                // Parse exceptions, and a DateTime constructor error from ConvertDate, all end
                // here as a failed conversion.
                value = null;
            }
            // Success means a non-null result, so converters report failure by returning null
            // instead of throwing.
            return (value != null);

        }

        /// <summary>
        ///   <see cref="M:Zenrato.WebControls.Validator.EvaluateIsValid"/> 方法相关方法。将美国用法的字符串值转换为当前区域性的对应字符串值（如果这两个区域性具有不同的日期格式）。
        /// </summary>
        internal string ConvertCultureInvariantToCurrentCultureFormat(string valueInString, ValueType type)
        {
            object objectValue;
            // The result of Convert is ignored; a failed conversion leaves objectValue null.
            Convert(valueInString, type, true, out objectValue);
            if (objectValue is DateTime)
            {
                // Dates are rewritten in the current culture's short date format.
                return ((DateTime)objectValue).ToShortDateString();
            }
            // Numbers are reformatted in the current culture; a null value becomes an empty
            // string.
            return System.Convert.ToString(objectValue, CultureInfo.CurrentCulture);
        }

        private static string ConvertCurrency(string text, NumberFormatInfo info)
        {
            string sg1;
            string sg2;
            // Separators come from the given culture, which is either the invariant one or the
            // current one.
            string decsep = info.CurrencyDecimalSeparator;
            string groupsep = info.CurrencyGroupSeparator;
            // A positive size gives exact group lengths. -1 means the culture uses several group
            // sizes, and any run of digits is then allowed.
            int groupSize = GetCurrencyGroupSize(info);
            if (groupSize > 0)
            {
                string s1 = groupSize.ToString(NumberFormatInfo.InvariantInfo);
                // For a size of 3 this gives {1,3} for the first group and {3} for the rest, so
                // 12,345 matches but 1,2345 does not.
                sg1 = "{1," + s1 + "}";
                sg2 = "{" + s1 + "}";
            }
            else
            {
                // With no fixed size, every group may be one or more digits.
                sg1 = sg2 = "+";
            }
            // A no-break space separator (char 160) is replaced by a normal space, the character
            // users actually type.
            if (groupsep[0] == 160)
            {
                groupsep = " ";
            }
            // Cultures with 0 currency decimals get no decimal part in the pattern at all.
            int decdigits = info.CurrencyDecimalDigits;
            bool usedec = decdigits > 0;
            // Groups: 1 sign, 2 integer part (either grouped with at least one separator, or plain
            // digits), 5 decimals limited to the culture's digit count. Leading and trailing
            // whitespace is allowed.
            string pat = @"^\s*([-\+])?((\d" + sg1 + @"(\" + groupsep + @"\d" + sg2 + @")+)|\d*)" + (usedec ? (@"\" + decsep) + @"?(\d{0," + decdigits.ToString(NumberFormatInfo.InvariantInfo) + "})" : String.Empty) + @"\s*$";
            Match m = Regex.Match(text, pat);
            if (!m.Success)
            {
                return null;
            }
            // A bare sign or separator without digits, such as - or ., is rejected.
            if (m.Groups[2].Length == 0 && usedec == true && m.Groups[5].Length == 0)
            {
                return null;
            }
            // Worked example: -1,234.5 gives sign -, integer 1234 after separators are removed,
            // and decimals 5, returning -1234.5 for invariant parsing.
            return m.Groups[1].Value + m.Groups[2].Value.Replace(groupsep, String.Empty) + ((usedec == true) && (m.Groups[5].Length > 0) ? "." + m.Groups[5].Value : String.Empty);
        }

        private static object ConvertDate(string text, string dateElementOrder)
        {
            int year;
            int month;
            int day;
            // Year-first form: a four- or two-digit year, a separator of -, / or . with an
            // optional space, then month and day. \4 forces the same separator both times.
            string unifiedDateString = @"^\s*((\d{4})|(\d{2}))([-/]|\. ?)(\d{1,2})\4(\d{1,2})\s*$";
            Match match = Regex.Match(text, unifiedDateString);
            // A four-digit leading year is read year-first in any culture order. A two-digit
            // leading year only counts when the order is ymd.
            if (match.Success && (match.Groups[2].Success || dateElementOrder == "ymd"))
            {
                day = Int32.Parse(match.Groups[6].Value, CultureInfo.InvariantCulture);
                month = Int32.Parse(match.Groups[5].Value, CultureInfo.InvariantCulture);
                if (match.Groups[2].Success)
                {
                    year = Int32.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture);
                }
                else
                {
                    // Two-digit years are expanded by the current calendar's ToFourDigitYear.
                    year = GetFullYear(Int32.Parse(match.Groups[3].Value, CultureInfo.InvariantCulture));
                }
            }
            else
            {
                if (dateElementOrder == "ymd")
                {
                    // In ymd order nothing else is accepted, so a year-last text fails.
                    return null;
                }
                // Year-last form: two one- or two-digit parts, the same separator twice, then a
                // four- or two-digit year.
                string pat = @"^\s*(\d{1,2})([-/]|\. ?)(\d{1,2})\2((\d{4})|(\d{2}))\s*$";
                match = Regex.Match(text, pat);
                if (!match.Success)
                {
                    return null;
                }
                // In mdy order the first number is the month; otherwise (dmy) it is the day. For
                // 03/04 the first reads March 4, the second 3 April.
                if (dateElementOrder == "mdy")
                {
                    day = Int32.Parse(match.Groups[3].Value, CultureInfo.InvariantCulture);
                    month = Int32.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
                }
                else
                {
                    day = Int32.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
                    month = Int32.Parse(match.Groups[3].Value, CultureInfo.InvariantCulture);
                }
                if (match.Groups[5].Success)
                {
                    year = Int32.Parse(match.Groups[5].Value, CultureInfo.InvariantCulture);
                }
                else
                {
                    year = GetFullYear(Int32.Parse(match.Groups[6].Value, CultureInfo.InvariantCulture));
                }
            }
            // Out-of-range parts, such as month 13 or day 31 in a 30-day month, make this
            // constructor throw, which Convert catches.
            return new DateTime(year, month, day);
        }

        private static string ConvertDouble(string text, NumberFormatInfo info)
        {
            // An empty text is read as zero.
            if (text.Length == 0)
            {
                return "0";
            }
            string decsep = info.NumberDecimalSeparator;
            // Sign, integer digits, at most one decimal separator from the culture, then fraction
            // digits. Group separators are not allowed.
            string pat = @"^\s*([-\+])?(\d*)\" + decsep + @"?(\d*)\s*$";
            Match m = Regex.Match(text, pat);
            if (!m.Success)
            {
                return null;
            }
            // Text with neither integer nor fraction digits, such as a lone sign or spaces, is
            // rejected.
            if (m.Groups[2].Length == 0 && m.Groups[3].Length == 0)
            {
                return null;
            }
            // A missing integer part becomes 0, so -.5 becomes -0.5, and the separator is always
            // rewritten as a dot.
            return m.Groups[1].Value + (m.Groups[2].Length > 0 ? m.Groups[2].Value : "0") + ((m.Groups[3].Length > 0) ? "." + m.Groups[3].Value : String.Empty);
        }

        private static string ConvertMobile(string text)
        {
            // Texts of 11 characters or fewer are kept whole; longer ones keep their last 11,
            // dropping any prefix.
            if (text.Length <= 11)
                return text;
            return text.Substring(text.Length - 11);
        }

        private static string ConvertPhone(string text)
        {
            GroupCollection gc = Regex.Match(text, @"^((\(\d{2,3}\))|(\d{3}\-))?(\(0\d{2,3}\)|0\d{2,3}-)?[1-9]\d{6,7}(\-\d{1,4})?$").Groups;
            return gc[4].Value;
        }

        /// <summary>
        /// 将对应的文字值转换为短格式日期文字，该函数主要用于
        ///  <see cref="M:Zenrato.WebControls.Validator.IsInStandardDateFormat(System.String)"/>和 <see cref="M:Zenrato.WebControls.Validator.EvaluateIsValid"/> 类。
        /// </summary>
        internal string ConvertToShortDateString(string text)
        {
            DateTime dt;
            // The text is parsed with the current culture; on failure it is returned unchanged.
            if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out dt))
            {
                // Rewritten in the current culture's short date format so both sides of a
                // comparison use one format.
                text = dt.ToShortDateString();
            }
            return text;
        }

        private static int GetCurrencyGroupSize(System.Globalization.NumberFormatInfo info)
        {
            int[] sizes = info.CurrencyGroupSizes;
            // Only a single fixed group size is supported. Cultures with several sizes, or none,
            // get -1.
            if (sizes != null && sizes.Length == 1)
            {
                return sizes[0];
            }
            return -1;
        }

        /// <summary>
        /// 获取客户端日期格式，为三种中的一种："dmy", "mdy", or "ymd"。作为
        ///    <see cref="M:Zenrato.WebControls.Validator.Convert(System.String,Zenrato.WebControls.Validator.ValueType,System.Boolean,System.Object@)"/> 方法的辅助函数 <see cref="T:Zenrato.WebControls.Validator"/> 类及其相关方法。
        /// </summary>
        protected static string GetDateElementOrder()
        {
            // The order is read from the positions of y, M and d in the current short date
            // pattern.
            string dateTimeWithYearFirst = DateTimeFormatInfo.CurrentInfo.ShortDatePattern;
            // M/d/yyyy gives mdy, dd.MM.yyyy gives dmy and yyyy/MM/dd gives ymd. A pattern without
            // y puts IndexOf at -1 and yields ymd.
            if (dateTimeWithYearFirst.IndexOf('y') < dateTimeWithYearFirst.IndexOf('M'))
            {
                return "ymd";
            }
            // M before d means month-first, otherwise day-first.
            if (dateTimeWithYearFirst.IndexOf('M') < dateTimeWithYearFirst.IndexOf('d'))
            {
                return "mdy";
            }
            return "dmy";
        }

        /// <summary>
        /// 获取对应的年份。
        /// </summary>
        protected static int GetFullYear(int shortYear)
        {
            // The current calendar's two-digit year window decides the century.
            return DateTimeFormatInfo.CurrentInfo.Calendar.ToFourDigitYear(shortYear);
        }

        /// <summary>
        /// True，如果路径是 dddd-dd-dd* 格式。日期，分和月都是一位或两位数，它们由 '-'、'/' 或 '.' 分隔。
        /// </summary>
        internal bool IsInStandardDateFormat(string date)
        {
            // Any three digit runs separated by one repeated separator match, regardless of the
            // run lengths or their order.
            Match match = Regex.Match(date, @"^\s*(\d+)([-/]|\. ?)(\d+)\2(\d+)\s*$");
            return match.Success;
        }

        /// <summary>
        /// 将此验证程序添加到当前页的 <see cref="P:System.Web.UI.Page.Validators"/> 集合中。
        /// </summary>
        /// <param name="e">包含事件数据的 <see cref="T:System.EventArgs"/>。</param>
        protected override void OnInit(EventArgs e)
        {
            // The base runs first, then the validator joins the page's Validators collection so
            // Page.Validate calls its Validate method.
            base.OnInit(e);
            // This requires a Page, since Page.Validators is accessed without a null check.
            this.Page.Validators.Add(this);
        }

        /// <summary>
        /// 通过调用 <see cref="M:Zenrato.WebControls.Validator.DetermineRenderUplevel"/>设置 <see cref="P:Zenrato.WebControls.Validator.RenderUplevel"/> 属性，并注册 JavaScript，该 JavaScript 是基于以下条件进行注册的：服务器控件是否支持向上呈现且控件是否向上呈现。
        /// </summary>
        /// <param name="e">包含事件数据的 <see cref="T:System.EventArgs"/>。</param>
        protected override void OnPreRender(EventArgs e)
        {
            // The base handler runs before the validator's own flags are set.
            base.OnPreRender(e);
            // Tells Render that the normal lifecycle ran.
            this.preRenderCalled = true;
            // Properties are checked again at render time, since ControlToValidate or IDs may have
            // changed since Validate.
            this.propertiesChecked = false; // props need revalidation on prerender, since the id might have changed
            // The choice made here holds for this request's AddAttributesToRender and Render.
            this.renderUplevel = this.DetermineRenderUplevel();
            if (this.renderUplevel)
            {
                // Scripts are registered only for uplevel rendering; downlevel pages get no client
                // validation.
                this.RegisterValidatorCommonScript();
            }
        }

        /// <summary>
        /// 确保此验证程序已从页的 <see cref="P:System.Web.UI.Page.Validators"/> 集合中删除。
        /// </summary>
        /// <param name="e">包含事件数据的 <see cref="T:System.EventArgs"/>。</param>
        protected override void OnUnload(EventArgs e)
        {
            // Page may be null if the control was never added to a page.
            if (this.Page != null)
            {
                // Removal keeps the page collection from holding this validator beyond the
                // request.
                this.Page.Validators.Remove(this);
            }
            // The base runs after the removal.
            base.OnUnload(e);
        }


        /// <summary>
        /// 初始化验证脚本
        /// </summary>
        protected void RegisterValidatorCommonScript()
        {
            // Register global validator script include once
            this.Page.ClientScript.RegisterClientScriptResource(
                this.GetType(),
                "Zenrato.WebControls.Validator.validator.js");

            // Register initialization statement once per validator
            if (!this.Page.ClientScript.IsStartupScriptRegistered("ValidatorInit_" + ClientID))
            {
                // The startup key includes ClientID, so each validator registers itself once even
                // if this method runs again.
                string startupScript = "\r\n<script language=\"javascript\" type=\"text/javascript\">\r\n<!--\r\n"
                        + "Validator.Add(\"" + ClientID + "\");"
                        + "\r\n--></script>";
                // Registered under this control's type, so a subclass uses a different key scope.
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "ValidatorInit_" + ClientID, startupScript);
            }

            // Register the call to Validator.Validate at most once in a page
            if (!this.Page.ClientScript.IsOnSubmitStatementRegistered("ClientValidationScript"))
                this.Page.ClientScript.RegisterOnSubmitStatement(this.GetType(), "ClientValidationScript", "return Validator.Validate()");
        }

        
        /// <summary>
        /// 呈现验证程序控件。
        /// </summary>
        /// <param name="writer">用来从服务器控件中呈现 HTML 的 <see cref="T:System.Web.UI.HtmlTextWriter"/>。</param>
        protected override void Render(HtmlTextWriter writer)
        {
            // renderAsOrphan is assigned below but not read again in this method.
            bool renderAsOrphan;

            // If PreRender never ran, property checks are bypassed and client features are turned
            // off for this render.
            if (!this.preRenderCalled)
            {
                // Render was called without PreRender.  Happens when we're a child of DataGrid, Repeater, etc.
                this.propertiesChecked = true;
                this.propertiesValid = true;
                this.renderUplevel = false;
                // On the normal path the value is derived from Enabled and IsValid, but no later
                // step uses it.
                renderAsOrphan = true;
            }
            else
            {
                // Normal case (Render called only if PreRender did not throw)
                renderAsOrphan = this.Enabled && !this.IsValid;
            }

            // This may throw HttpException from ControlPropertiesValid; if it returns false,
            // nothing at all is written.
            if (this.PropertiesValid)
            {
                if (this.Page != null)
                {
                    // Throws if the validator is not inside a server-side form.
                    this.Page.VerifyRenderingInServerForm(this);
                }
                // The begin tag includes the attributes from AddAttributesToRender.
                RenderBeginTag(writer);

                // Determine what need to be displayed for this standard control
                if (this.isValid)
                {
                    // When Text property is not set, omit html text, otherwise insert it
                    if (Text.Trim().Length > 0)
                    {
                        // Label's RenderContents writes Text; a blank Text falls through to child
                        // controls or ValidText.
                        RenderContents(writer);
                    }
                    else if (this.HasControls()) // controls are considered valid contents
                    {
                        // Render the validator's child controls (if any)
                        base.RenderContents(writer);
                    }
                    else
                    {
                        //When ValidText property is not set, omit html test message.
                        writer.Write(this.ValidText);
                    }
                }
                else
                {
                    // When ErrorMessage property is not set, omit html test message.
                    writer.Write(this.ErrorMessage);
                }
                // End tag is written on every path that wrote the begin tag.
                RenderEndTag(writer);
            }
        }

        /// <summary>
        /// 执行服务器端验证。
        /// </summary>
        public void Validate()
        {

            // Reset first, so a hidden or disabled validator always ends up valid.
            this.IsValid = true;

            // Visible reflects this control and its parents; Enabled reflects the Label's own
            // setting.
            if (this.Visible && this.Enabled)
            {
                // Forcing a fresh check means a later ID change surfaces here as an HttpException
                // instead of a stale cached result.
                this.propertiesChecked = false;   // Revalidate, since id might have changed (e.g., set to same name as ControlToValidate)       
                if (this.PropertiesValid)
                {
                    // EvaluateIsValid also updates errMsg, which ErrorMessage then shows.
                    this.IsValid = EvaluateIsValid();
                }
            }
        }


        /// <summary>
        /// 表示控件的属性是否有效，该功能用属性不能更改进行的
        ///    <see cref="T:Zenrato.WebControls.Validator"/> ,验证将不在进行
        /// </summary>
        /// <returns>如果属性有效为 true，否则为 false。</returns>
        /// <exception cref="T:System.Web.HttpException">
        /// <paramref name="ControlToValidate"/> 属性为空 <paramref name="ControlToValidate"/> 或 <paramref name="ControlToCompare"/> 引用了未指定的控件，或引用以下控件类型之一：级联式下拉列表菜单、日历、DataGrid、DataList、DetailsView、DropDownList、FormView、GridView、ListBox、RadioButtonList 或 Repeater。
        /// </exception>
        protected bool PropertiesValid
        {
            get
            {
                // Lazy check: ControlPropertiesValid runs only when the cache flag is cleared,
                // which the constructor, OnPreRender and Validate do.
                if (!this.propertiesChecked)
                {
                    this.propertiesValid = this.ControlPropertiesValid();
                    // The flag is set only after a successful return, so a thrown exception leaves
                    // it false and the next read checks again.
                    this.propertiesChecked = true;
                }

                return this.propertiesValid;
            }
        }
        /// <summary>
        /// 表示是否在客户端进行验证
        /// </summary>
        protected bool RenderUplevel
        {
            get
            {
                // Reads the field set in OnPreRender; it is false before PreRender and on the
                // orphan render path.
                return renderUplevel;
            }
        }

        /// <summary>
        /// 说明控件在进行验证时所使用的类型
        /// </summary>
        public enum ValueType
        {
            /// <summary>
            /// 文章类型，若使用该类型，检验时任何文字都会认为有效
            /// </summary>
            String = 1,
            /// <summary>
            /// 整数类型
            /// </summary>
            Integer = 2,
            /// <summary>
            /// 日期类型
            /// </summary>
            Date = 3,
            /// <summary>
            /// 表示实数类型
            /// </summary>
            Currency = 4,
            /// <summary>
            /// 双精度类型
            /// </summary>
            Double = 5,
            /// <summary>
            /// 身份证类型
            /// </summary>
            IDCode = 6,
            /// <summary>
            /// 电子邮件类型
            /// </summary>
            Email = 7,
            /// <summary>
            /// 固定电话类型
            /// </summary>
            Phone = 8,
            /// <summary>
            /// 移动电话类型
            /// </summary>
            Mobile = 9,
            /// <summary>
            /// 站点url类型
            /// </summary>
            Url = 10
        }
    }
}
