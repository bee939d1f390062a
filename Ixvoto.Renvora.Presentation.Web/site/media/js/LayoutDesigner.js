// Layout designer (LayoutDesigner02), plainest form: the elements of the layout in a table, to
// add, change and delete; the layout comes from and goes back to the page as JSON (exec=load,
// exec=save with data). Kinds are the values of ObjectTypeDTO.
var ldUrl = '/Settings/LayoutDesigner02.aspx';
var ldLayout = null;
var ldKinds = [[1, 'analog_bar'], [2, 'text_value'], [3, 'text_label'], [4, 'pict_dynamic'], [5, 'pict_static'], [6, 'button'], [7, 'text_link'], [14, 'parameter_table']];

function ldPost(data, done) {
    var request = new XMLHttpRequest();
    request.open('POST', ldUrl, true);
    request.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
    request.onreadystatechange = function () {
        if (request.readyState != 4) return;
        // The save answer uses single-quoted keys, so answers are read as script.
        var answer = null;
        try { answer = (new Function('return (' + request.responseText + ');'))(); } catch (e) { }
        done(answer);
    };
    var body = [];
    for (var name in data) body.push(name + '=' + encodeURIComponent(data[name]));
    request.send(body.join('&'));
}

function ldCell(row, content) {
    var cell = row.insertCell(-1);
    cell.appendChild(content);
    return content;
}

function ldInput(value, size) {
    var input = document.createElement('input');
    input.type = 'text';
    input.size = size;
    input.value = value == null ? '' : value;
    return input;
}

function ldSelect(options, value) {
    var select = document.createElement('select');
    select.innerHTML = options;
    select.value = String(value);
    return select;
}

function ldRow(element) {
    var row = document.getElementById('ldElements').tBodies[0].insertRow(-1);
    var kinds = '';
    for (var i = 0; i < ldKinds.length; i++) kinds += '<option value="' + ldKinds[i][0] + '">' + ldKinds[i][1] + '</option>';
    row.element = element;
    row.kind = ldCell(row, ldSelect(kinds, element.type));
    row.caption = ldCell(row, ldInput(element.caption, 20));
    row.x = ldCell(row, ldInput(element.x, 4));
    row.y = ldCell(row, ldInput(element.y, 4));
    row.w = ldCell(row, ldInput(element.w, 4));
    row.h = ldCell(row, ldInput(element.h, 4));
    var resources = [];
    for (var r = 0; r < (element.resources || []).length; r++) resources.push(element.resources[r].id);
    row.resources = ldCell(row, ldInput(resources.join(','), 8));
    row.command = ldCell(row, ldSelect(document.getElementById('ldCommands').innerHTML, element.functionCode || 0));
    var remove = document.createElement('input');
    remove.type = 'button';
    remove.value = 'x';
    remove.onclick = function () { row.parentNode.removeChild(row); };
    ldCell(row, remove);
}

function ldLoad() {
    document.getElementById('ldAdd').onclick = function () {
        ldRow({ __type: 'ElementDTO', id: 0, type: 2, x: 10, y: 10, w: 80, h: 20, z: 0, caption: '', unit: '', fontName: 'Arial', fontSize: 10, resources: [] });
    };
    var apply = document.getElementById('bcpApply');
    if (apply) apply.onclick = function () { ldSave(); return false; };
    ldPost({ exec: 'load' }, function (layout) {
        if (!layout) { document.getElementById('ldMessage').innerHTML = 'Layout: error'; return; }
        ldLayout = layout;
        var body = document.getElementById('ldElements').tBodies[0];
        while (body.rows.length > 0) body.deleteRow(0);
        for (var i = 0; i < layout.objects.length; i++) ldRow(layout.objects[i]);
    });
}

function ldSave() {
    var rows = document.getElementById('ldElements').tBodies[0].rows;
    ldLayout.objects = [];
    for (var i = 0; i < rows.length; i++) {
        var element = rows[i].element;
        element.type = Number(rows[i].kind.value);
        element.__type = element.type == 14 ? 'TableParameterDTO' : 'ElementDTO';
        element.caption = rows[i].caption.value;
        element.x = Number(rows[i].x.value);
        element.y = Number(rows[i].y.value);
        element.w = Number(rows[i].w.value);
        element.h = Number(rows[i].h.value);
        // A link is stored as a button with function code 1 (LayoutObjectDTO.Fill reads it back so).
        element.functionCode = element.type == 7 ? 1 : Number(rows[i].command.value);
        element.resources = [];
        var ids = rows[i].resources.value.split(',');
        for (var r = 0; r < ids.length; r++) if (ids[r].replace(/\s/g, '') != '') element.resources.push({ __type: 'ResourceDTO', id: ids[r].replace(/\s/g, '') });
        ldLayout.objects.push(element);
    }
    // A mistyped number goes as null, which the page refuses with its message.
    ldPost({ exec: 'save', data: JSON.stringify(ldLayout) }, function (answer) {
        document.getElementById('ldMessage').innerHTML = answer ? answer.message : 'Layout: error';
        if (answer && answer.state == 'ack') ldLoad();
    });
}
