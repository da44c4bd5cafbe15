// The preview of an XLIFF document: the alternative translations (195) or the in-context preview of an MXliff
// document (098). The page's navigationDictionary, written before this script, gives for each segment ("paragraph unit
// id" DELIMITER "segment id") the id of the element that shows it. The preview control (WebView2InternalPreviewControl)
// calls onSegmentSelectedInEditor with a segment; a click on such an element tells the control which segment it shows.
var garletor_active = null;

function garletor_post(message) {
    if (window.chrome && window.chrome.webview) {
        window.chrome.webview.postMessage(message);
    }
}

function garletor_segmentShownBy(elementId) {
    for (var segmentId in navigationDictionary) {
        if (navigationDictionary[segmentId] === elementId) {
            return segmentId;
        }
    }
    return null;
}

function onSegmentSelectedInEditor(id) {
    if (garletor_active) {
        garletor_active.classList.remove("garletor_active");
        garletor_active = null;
    }
    if (!id) {
        return;
    }
    var element = navigationDictionary.hasOwnProperty(id) ? document.getElementById(navigationDictionary[id]) : null;
    if (!element) {
        garletor_post({ type: "cannotNavigateToSegment", segmentId: id });
        return;
    }
    element.classList.add("garletor_active");
    element.scrollIntoView({ block: "center" });
    garletor_active = element;
}

document.addEventListener("DOMContentLoaded", function () {
    document.body.addEventListener("click", function (e) {
        for (var node = e.target; node && node !== document.body; node = node.parentNode) {
            var segmentId = node.id ? garletor_segmentShownBy(node.id) : null;
            if (segmentId) {
                garletor_post({ type: "selectSegment", segmentId: segmentId });
                return;
            }
        }
    });
    garletor_post({ type: "applyInitialSelection" });
});
