// Client side of the Settings pages' generic grid (GenericGrid / GenericClientServerConnector).
// A click on a selectable cell copies its record (the cell's data-wde JSON, whose keys are the
// detail fields' names) into the detail fields; the toolbar's Add/Save/Delete/Cancel links set the
// hidden wdeUserAction ("saving" / "deleting" / "opening") and wdeRecordId fields and post the form.
(function () {
    function fields(name) { return document.getElementsByName(name); }

    function setValue(name, value) {
        // A record field names its form elements, or else the one element of that id.
        var els = fields(name);
        if (els.length == 0 && document.getElementById(name)) els = [document.getElementById(name)];
        // Or the check boxes of a bound list, named <field>_<id> (GenericCheckBox).
        var keyed = els.length == 0;
        if (keyed) els = boxes(name + '_');
        for (var i = 0; i < els.length; i++) {
            var el = els[i];
            if (value instanceof Array) el.checked = listed(value, keyed ? el.name.slice(name.length + 1) : el.value);
            else if (typeof value == 'boolean' && (el.type == 'checkbox' || el.type == 'radio')) el.checked = value;
            else if (el.type == 'checkbox') el.checked = value === true || value == 'true' || value == name;
            else if (el.type == 'radio') el.checked = String(el.value) == String(value);
            else el.value = (value === null || value === undefined) ? '' : value;
        }
    }

    function boxes(prefix) {
        var inputs = document.getElementsByTagName('input'), found = [];
        for (var i = 0; i < inputs.length; i++)
            if (inputs[i].type == 'checkbox' && inputs[i].name.indexOf(prefix) == 0) found.push(inputs[i]);
        return found;
    }

    // A list value ([{ ActionID: 3, IsSelected: true }, ...]) checks the boxes whose value is a
    // selected item's id.
    function listed(items, id) {
        for (var i = 0; i < items.length; i++) {
            var it = items[i], key, idOk = false, selected = false;
            for (key in it) {
                if (typeof it[key] == 'boolean') selected = it[key];
                else if (String(it[key]) == String(id)) idOk = true;
            }
            if (idOk && selected) return true;
        }
        return false;
    }

    function fill(record) {
        for (var key in record) setValue(key, record[key]);
    }

    // RecordStruct is a JavaScript object text such as { recid:"wdeRecordId", username:"decName" }.
    function structFields() {
        var struct = fields('wdeRecordStruct');
        var names = [];
        if (struct.length == 0) return names;
        var text = struct[0].value.replace(/&quot;/g, '"');
        var re = /"?(\w+)"?\s*:\s*(?:"([^"]*)"|\{)/g, m;
        while ((m = re.exec(text)) !== null) names.push(m[2] === undefined ? m[1] : m[2]);
        return names;
    }

    function clearDetail() {
        var names = structFields();
        for (var i = 0; i < names.length; i++) {
            setValue(names[i], '');
            // A text field the page draws with a value (the layout's colour) goes back to it.
            var els = fields(names[i]);
            for (var k = 0; k < els.length; k++) if (els[k].type == 'text' && els[k].defaultValue) els[k].value = els[k].defaultValue;
        }
        var selects = document.getElementsByTagName('select');
        for (var j = 0; j < selects.length; j++) if (names.indexOf(selects[j].name) >= 0) selects[j].selectedIndex = 0;
        setValue('wdeRecordId', '-1');
    }

    function post(action) {
        setValue('wdeUserAction', action);
        document.forms[0].submit();
    }

    function toolbarLink(id) {
        var links = document.getElementsByTagName('a');
        for (var i = 0; i < links.length; i++) {
            var lid = links[i].id || '';
            if (lid == id || lid.slice(-(id.length + 1)) == '_' + id) return links[i];
        }
        return null;
    }

    function hook(id, handler) {
        var link = toolbarLink(id);
        if (link) link.onclick = function (e) { if (e) e.preventDefault(); handler(); return false; };
    }

    window.addEventListener('load', function () {
        if (fields('wdeUserAction').length == 0) return;
        // Every post carries a numeric record id; -1 is a new record.
        if (fields('wdeRecordId')[0].value === '') setValue('wdeRecordId', '-1');
        setValue('wdeUserAction', '');
        // After a refused save the page hands back what was posted, to show it again.
        var result = fields('wdeUserActionResult');
        if (result.length > 0 && result[0].value.charAt(0) == '{') {
            var posted = JSON.parse(result[0].value);
            if (posted.submitted_data) fill(posted.submitted_data);
        }

        document.addEventListener('click', function (e) {
            var a = e.target;
            while (a && a.tagName != 'A') a = a.parentNode;
            if (!a || !a.parentNode || !a.parentNode.getAttribute) return;
            var data = a.parentNode.getAttribute('data-wde');
            if (data === null) return;
            e.preventDefault();
            fill(JSON.parse(data));
        });

        hook('ilbAdd', clearDetail);
        hook('ilbCancel', clearDetail);
        hook('ilbSave', function () { post('saving'); });
        hook('ilbDelete', function () {
            if (fields('wdeRecordId')[0].value != '-1') post('deleting');
        });
        // The layout list's Open layout designer link (LayoutDesigner01) opens the selected layout.
        hook('ilbOpenLayoutDesigner', function () {
            if (fields('wdeRecordId')[0].value != '-1') post('opening');
        });
    });
})();
