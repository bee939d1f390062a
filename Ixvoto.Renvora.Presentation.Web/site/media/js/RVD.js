// Remote visual display (RVD02): loads the mask of the device from /Tools/RVD.aspx (exec=load),
// polls the state of its elements (exec=poll) and sends the keys pressed on it (exec=func).
var rvdUrl = '/Tools/RVD.aspx';
var rvdElements = {};

function rvdPost(data, done) {
    var request = new XMLHttpRequest();
    request.open('POST', rvdUrl, true);
    request.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
    request.onreadystatechange = function () {
        if (request.readyState == 4) {
            // The poll and func answers use single-quoted keys, so they are read as script.
            var answer = null;
            try { answer = (new Function('return (' + request.responseText + ');'))(); } catch (e) { }
            done(answer);
        }
    };
    var body = [];
    for (var name in data) body.push(name + '=' + encodeURIComponent(data[name]));
    request.send(body.join('&'));
}

function rvdStart(initText, pressedText) {
    document.getElementById('rvdMessage').innerHTML = initText;
    rvdPost({ exec: 'load' }, function (display) {
        document.getElementById('rvdLoading').style.display = 'none';
        if (!display || display.error || !display.general) { document.getElementById('rvdMessage').innerHTML = 'RVD: error'; return; }
        document.getElementById('rvdMessage').innerHTML = '';
        var mask = document.getElementById('rvdMask');
        var image = document.createElement('img');
        image.src = display.general.imageUrl;
        mask.appendChild(image);
        var i, element, box;
        for (i = 0; i < (display.elements || []).length; i++) {
            element = display.elements[i];
            box = document.createElement(element.Kind == 'Led' ? 'img' : 'span');
            box.id = 'rvdElement' + element.Id;
            box.className = 'rvd' + element.Kind;
            box.style.position = 'absolute';
            box.style.left = element.Left + 'px';
            box.style.top = element.Top + 'px';
            if (element.Kind == 'Led') box.src = element.OffImage || display.general.emptyImageUrl;
            else box.style.whiteSpace = 'pre';
            mask.appendChild(box);
            rvdElements[element.Id] = box;
        }
        for (i = 0; i < (display.keys || []).length; i++) {
            element = display.keys[i];
            box = document.createElement('button');
            box.type = 'button';
            box.className = 'rvdKey';
            box.title = pressedText;
            box.style.position = 'absolute';
            box.style.left = element.Left + 'px';
            box.style.top = element.Top + 'px';
            box.style.width = element.Width + 'px';
            box.style.height = element.Height + 'px';
            box.setAttribute('data-code', element.FunctionCode);
            box.onmousedown = function () { rvdPost({ exec: 'func', event: 'mdown', code: this.getAttribute('data-code'), timestamp: new Date().getTime() }, function () { }); };
            box.onclick = function () { rvdPost({ exec: 'func', event: 'click', code: this.getAttribute('data-code'), timestamp: new Date().getTime() }, function () { }); };
            mask.appendChild(box);
        }
        rvdPoll();
    });
}

function rvdPoll() {
    rvdPost({ exec: 'poll' }, function (answer) {
        if (!answer || answer.error || !answer.display) return;
        var elements = answer.display.elements || [];
        for (var i = 0; i < elements.length; i++) {
            var box = rvdElements[elements[i].id];
            if (!box) continue;
            if (box.tagName == 'IMG') { if (elements[i].imageUrl) box.src = elements[i].imageUrl; }
            else box.textContent = elements[i].text;
        }
        window.setTimeout(rvdPoll, 1000);
    });
}
