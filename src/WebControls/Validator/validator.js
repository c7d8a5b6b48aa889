// Client-side checks of the Validator control. Validator.Add registers a validator's span and
// Validator.Validate runs before the form posts. The rules are those of Validator.EvaluateIsValid
// on the server, read from the attributes that Validator.AddAttributesToRender writes on the span.
var Validator = {
	items: [],

	Add: function(id){
		var span = document.getElementById(id);
		if(!span)
			return;
		var item = {span: span, control: document.getElementById(Validator.attr(span, "controltovalidate"))};
		Validator.items[Validator.items.length] = item;
		if(item.control){
			item.controlClass = item.control.className;
			Validator.listen(item.control, "focus", function(){
				Validator.show(item, "focus", Validator.attr(span, "infotext"));
			});
			Validator.listen(item.control, "blur", function(){
				Validator.check(item);
			});
		}
	},

	// Checks every registered validator and shows each result. False keeps the form from posting.
	Validate: function(){
		var valid = true;
		for(var i = 0; i < Validator.items.length; i++){
			if(!Validator.check(Validator.items[i]))
				valid = false;
		}
		return valid;
	},

	check: function(item){
		var span = item.span;
		if(Validator.attr(span, "enabled") == "False")
			return true;
		var reason = Validator.reason(span, item.control ? item.control.value : "");
		if(reason == null){
			Validator.show(item, "valid", Validator.attr(span, "validtext"));
			return true;
		}
		var errorText = Validator.attr(span, "errortext");
		Validator.show(item, "error", errorText != "" ? errorText : Validator.attr(span, "filedname") + " " + reason);
		return false;
	},

	// Returns null for a valid value, else why it is not.
	reason: function(span, value){
		if(value.replace(/^\s+|\s+$/g, "") == "")
			return Validator.attr(span, "validateemptytext") == "True" ? "不能为空" : null;

		var type = Validator.attr(span, "datatype");
		if(!Validator.canConvert(value, type))
			return "格式不正确";

		var expression = Validator.attr(span, "validationexpression");
		var keys = Validator.attr(span, "forbidkey");
		try{
			if(expression != ""){
				var match = new RegExp(expression).exec(value);
				if(!match || match.index != 0 || match[0].length != value.length)
					return "格式不正确";
			}
			if(keys != "" && !new RegExp("^(?:[\\s\\S](?!" + keys.replace(/,/g, "|") + "))*$", "i").test(" " + value))
				return "不能出现以下文字：" + keys;
		}
		catch(e){
			return "格式不正确";
		}

		var minSize = Validator.attr(span, "minsize");
		var maxSize = Validator.attr(span, "maxsize");
		if(minSize != "" && value.length < parseInt(minSize, 10))
			return "长度不能少于" + minSize + "个字符";
		if(maxSize != "" && value.length > parseInt(maxSize, 10))
			return "长度不能多于" + maxSize + "个字符";

		var operator = Validator.attr(span, "compareoperator");
		if(operator != ""){
			var other = document.getElementById(Validator.attr(span, "controltocompare"));
			var compareTo = other ? other.value : Validator.attr(span, "valuetocompare");
			if(!Validator.compare(value, compareTo, operator, type))
				return Validator.compareMessages[operator];
		}

		var functions = ["clientvalidationfunction", "ajaxvalidationfunction"];
		for(var i = 0; i < functions.length; i++){
			var name = Validator.attr(span, functions[i]);
			if(name != ""){
				var args = {Value: value, IsValid: true};
				window[name](span, args);
				if(!args.IsValid)
					return "格式不正确";
			}
		}
		return null;
	},

	compareMessages: {
		Equal: "输入值与参照值数据不一致",
		NotEqual: "输入值与参照值数据不能相同",
		GreaterThan: "输入值必须大于参照值",
		GreaterThanEqual: "输入值必须大于等于参照值",
		LessThan: "输入值必须小于参照值",
		LessThanEqual: "输入值必须小于等参照值",
		DataTypeCheck: "输入值的值类型必须与参照值的值类型相同"
	},

	// As Validator.CanConvert: the types with a format of their own are checked against it.
	canConvert: function(text, type){
		switch(type){
			case "IDCode":
				return Validator.isIdCode(text);
			case "Email":
				return /^\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$/i.test(text);
			case "Phone":
				return /^((\(\d{2,3}\))|(\d{3}\-))?(\(0\d{2,3}\)|0\d{2,3}-)?[1-9]\d{6,7}(\-\d{1,4})?$/.test(text);
			case "Mobile":
				return /^((\(\d{2,3}\))|(\d{3}\-))?1(3|5)\d{9}$/.test(text);
			case "Url":
				return /^(http|https|ftp|mms|rtsp):\/\/[A-Za-z0-9]+\.[A-Za-z0-9]+[\/=\?%\-&_~`@[\]\':+!]*([^<>\"])*$/i.test(text);
		}
		return Validator.convert(text, type) != null;
	},

	// As Validator.Convert: the value to compare, or null when the text is not of the type.
	convert: function(text, type){
		var match;
		switch(type){
			case "Integer":
				if(!/^\s*[-+]?\d+\s*$/.test(text))
					return null;
				var number = parseInt(text, 10);
				return number < -2147483648 || number > 2147483647 ? null : number;
			case "Double":
				match = /^\s*([-+])?(\d*)\.?(\d*)\s*$/.exec(text);
				if(!match || match[2] == "" && match[3] == "")
					return null;
				return parseFloat(text);
			case "Currency":
				match = /^\s*([-+])?((\d{1,3}(,\d{3})+)|\d*)\.?(\d{0,2})\s*$/.exec(text);
				if(!match || match[2] == "" && match[5] == "")
					return null;
				return parseFloat(text.replace(/,/g, ""));
			case "Date":
				return Validator.dateOf(text);
		}
		return text;
	},

	// Year first, or month first as in the invariant culture; the day must exist.
	dateOf: function(text){
		var year, month, day;
		var match = /^\s*(\d{4})([-\/]|\. ?)(\d{1,2})\2(\d{1,2})\s*$/.exec(text);
		if(match){
			year = match[1];
			month = match[3];
			day = match[4];
		}
		else{
			match = /^\s*(\d{1,2})([-\/]|\. ?)(\d{1,2})\2(\d{4})\s*$/.exec(text);
			if(!match)
				return null;
			month = match[1];
			day = match[3];
			year = match[4];
		}
		var date = new Date(year, month - 1, day);
		return date.getFullYear() == year && date.getMonth() == month - 1 && date.getDate() == day ? date : null;
	},

	// As Validator.IsIdCard: the area code, the birth date and, for 18 digits, the check digit.
	isIdCode: function(number){
		var areas = ",11,12,13,14,15,21,22,23,31,32,33,34,35,36,37,41,42,43,44,45,46,50,51,52,53,54,61,62,63,64,65,71,81,82,91,";
		var match = /^(\d{2})\d{4}(((\d{2})(\d{2})(\d{2})(\d{3}))|((\d{4})(\d{2})(\d{2})(\d{3}[x\d])))$/i.exec(number);
		if(!match || areas.indexOf("," + match[1] + ",") < 0)
			return false;
		var code, date;
		if(match[2].length == 12){
			code = number.substring(0, 17);
			date = match[9] + "-" + match[10] + "-" + match[11];
		}
		else{
			code = number.substring(0, 6) + "19" + number.substring(6);
			date = "19" + match[4] + "-" + match[5] + "-" + match[6];
		}
		if(Validator.dateOf(date) == null)
			return false;
		if(number.length == 15)
			return true;
		var weights = [7, 9, 10, 5, 8, 4, 2, 1, 6, 3, 7, 9, 10, 5, 8, 4, 2];
		var sum = 0;
		for(var i = 0; i < 17; i++)
			sum += parseInt(code.charAt(i), 10) * weights[i];
		return "10x98765432".charAt(sum % 11) == number.charAt(17).toLowerCase();
	},

	// As Validator.Compare: false when the value is not of the type, true when the other one is not.
	compare: function(left, right, operator, type){
		var l = Validator.convert(left, type);
		if(l == null)
			return false;
		if(operator == "DataTypeCheck")
			return true;
		var r = Validator.convert(right, type);
		if(r == null)
			return true;
		switch(type){
			case "Mobile":
				// The last 11 digits, then compared as the other text types.
				l = l.substring(l.length - 11);
				r = r.substring(r.length - 11);
			case "Email":
			case "IDCode":
			case "Url":
			case "Phone":
				var same = l.toLowerCase() == r.toLowerCase();
				return operator == "Equal" && same || operator == "NotEqual" && !same;
			case "Date":
				l = l.getTime();
				r = r.getTime();
		}
		var order = l < r ? -1 : (l > r ? 1 : 0);
		switch(operator){
			case "Equal":
				return order == 0;
			case "NotEqual":
				return order != 0;
			case "GreaterThan":
				return order > 0;
			case "GreaterThanEqual":
				return order >= 0;
			case "LessThan":
				return order < 0;
			case "LessThanEqual":
				return order <= 0;
		}
		return true;
	},

	show: function(item, state, text){
		var span = item.span;
		span.innerHTML = text;
		span.className = Validator.join(Validator.attr(span, "cssclass"), Validator.attr(span, "on" + state + "cssclass"));
		if(item.control)
			item.control.className = Validator.join(item.controlClass, Validator.attr(span, "controlon" + state + "cssclass"));
	},

	attr: function(element, name){
		var value = element.getAttribute(name);
		return value == null ? "" : value;
	},

	join: function(first, second){
		return first != "" && second != "" ? first + " " + second : first + second;
	},

	listen: function(element, name, handler){
		if(element.addEventListener)
			element.addEventListener(name, handler, false);
		else
			element.attachEvent("on" + name, handler);
	}
};
