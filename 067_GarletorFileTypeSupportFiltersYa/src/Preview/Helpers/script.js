// The YAML preview: each segment is a sig element whose id is the segment's. The preview control marks the editor's
// segment (onSegmentSelectedInEditor); a click on a segment selects it in the editor.
var garletorSelectedSegment = null;

function garletorSegmentElements(id) {
    var found = [];
    var elements = document.getElementsByTagName("sig");
    for (var i = 0; i < elements.length; i++) {
        if (elements[i].id === id) {
            found.push(elements[i]);
        }
    }
    return found;
}

function garletorMark(id, className) {
    var elements = garletorSegmentElements(id);
    for (var i = 0; i < elements.length; i++) {
        elements[i].className = className;
    }
    return elements;
}

function onSegmentSelectedInEditor(id) {
    if (garletorSelectedSegment) {
        garletorMark(garletorSelectedSegment, "");
    }
    garletorSelectedSegment = id;
    var elements = id ? garletorMark(id, "selected") : [];
    if (elements.length > 0) {
        elements[0].scrollIntoView(false);
    } else if (id && window.external && window.external.PreviewCannotNavigateToSegment) {
        window.external.PreviewCannotNavigateToSegment(id);
    }
}

document.onclick = function (event) {
    var node = (event || window.event).target || window.event.srcElement;
    while (node && (!node.nodeName || node.nodeName.toLowerCase() !== "sig")) {
        node = node.parentNode;
    }
    if (node && window.external && window.external.SelectSegmentFromPreview) {
        window.external.SelectSegmentFromPreview(node.id);
    }
};
