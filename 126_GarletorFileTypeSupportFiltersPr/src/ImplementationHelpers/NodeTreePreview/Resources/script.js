// Segments in the preview are sig elements that name their segment (data-segment-id, name or id). The preview control
// marks the editor's segment: onSegmentSelectedInEditor (the WebView2 and browser preview controls) or
// garletor_setActiveHighlight; a click on a segment selects it in the editor.
var garletorSelectedSegment = null;

function garletorSegmentIdOf(element) {
    return element.getAttribute("data-segment-id") || element.getAttribute("name") || element.id;
}

function garletorMark(id, className) {
    var found = null;
    var elements = document.getElementsByTagName("sig");
    for (var i = 0; i < elements.length; i++) {
        if (garletorSegmentIdOf(elements[i]) === id) {
            elements[i].className = className;
            found = found || elements[i];
        }
    }
    return found;
}

function garletorPost(message) {
    if (window.chrome && window.chrome.webview) {
        window.chrome.webview.postMessage(message);
        return true;
    }
    return false;
}

function garletor_setActiveHighlight(id) {
    if (garletorSelectedSegment) {
        garletorMark(garletorSelectedSegment, "");
    }
    garletorSelectedSegment = id;
    return id ? garletorMark(id, "garletor_active") : null;
}

function onSegmentSelectedInEditor(id) {
    var element = garletor_setActiveHighlight(id);
    if (element) {
        element.scrollIntoView(false);
    } else if (id && !garletorPost({ type: "cannotNavigateToSegment", segmentId: id })
        && window.external && window.external.PreviewCannotNavigateToSegment) {
        window.external.PreviewCannotNavigateToSegment(id);
    }
}

function garletorSegmentClicked(event) {
    var node = (event || window.event).target || window.event.srcElement;
    while (node && (!node.nodeName || node.nodeName.toLowerCase() !== "sig")) {
        node = node.parentNode;
    }
    if (!node) {
        return false;
    }
    var id = garletorSegmentIdOf(node);
    if (!garletorPost({ type: "selectSegment", segmentId: id }) && window.external && window.external.SelectSegmentFromPreview) {
        window.external.SelectSegmentFromPreview(id);
    }
    return true;
}

document.onclick = garletorSegmentClicked;

window.onload = function () {
    garletorPost({ type: "applyInitialSelection" });
};

// A click on an element's tag folds its content away, or opens it again.
document.onclick = function (event) {
    if (garletorSegmentClicked(event)) {
        return;
    }
    var node = (event || window.event).target || window.event.srcElement;
    if (node && node.className === "tag" && node.parentNode.className.indexOf("node") === 0) {
        var element = node.parentNode;
        element.className = element.className === "node" ? "node folded" : "node";
    }
};
