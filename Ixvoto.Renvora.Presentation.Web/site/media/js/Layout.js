// Runtime layout page (Layout02), plainest form: the objects of the layout placed on the stage
// (exec=load), their values polled (exec=poll), a button runs its command (exec=func) and a link
// opens the remote display of its device (LayoutToRVD). Kinds are the values of ObjectTypeDTO.
var layValues = {};

function layPost(data, done) {
    var request = new XMLHttpRequest();
    request.open('POST', window.location.href, true);
    request.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
    request.onreadystatechange = function () {
        if (request.readyState != 4) return;
        var answer = null;
        try { answer = JSON.parse(request.responseText); } catch (e) { }
        done(answer);
    };
    var body = [];
    for (var name in data) body.push(name + '=' + encodeURIComponent(data[name]));
    request.send(body.join('&'));
}

function layStart() {
    layPost({ exec: 'load' }, function (layout) {
        var loader = document.getElementById('layLoader');
        if (loader) loader.style.display = 'none';
        var stage = document.getElementById('boxContainer');
        if (!layout || !stage) return;
        stage.style.position = 'relative';
        for (var i = 0; i < layout.objects.length; i++) {
            var item = layout.objects[i];
            var box = document.createElement(item.type == 6 || item.type == 7 ? 'button' : 'div');
            box.className = 'layObject';
            box.style.position = 'absolute';
            box.style.left = item.x + 'px';
            box.style.top = item.y + 'px';
            box.style.width = item.w + 'px';
            box.style.height = item.h + 'px';
            box.appendChild(document.createTextNode(item.caption || ''));
            var value = document.createElement('span');
            value.className = 'layValue';
            box.appendChild(value);
            layValues[item.id] = value;
            if (item.type == 6) {
                box.setAttribute('data-id', item.id);
                box.onclick = function () { layPost({ exec: 'func', objid: this.getAttribute('data-id') }, function () { }); return false; };
            } else if (item.type == 7 && item.resources.length > 0) {
                box.setAttribute('data-device', item.resources[0].id);
                box.onclick = function () { window.location.href = '/Tools/LayoutToRVD.aspx?id=' + encodeURIComponent(this.getAttribute('data-device')); return false; };
            }
            stage.appendChild(box);
        }
        layPoll();
    });
}

function layPoll() {
    layPost({ exec: 'poll' }, function (answer) {
        if (!answer || !answer.objects) return;
        for (var i = 0; i < answer.objects.length; i++) {
            var value = layValues[answer.objects[i].id];
            if (value) value.textContent = ' ' + answer.objects[i].value;
        }
        window.setTimeout(layPoll, 2000);
    });
}
