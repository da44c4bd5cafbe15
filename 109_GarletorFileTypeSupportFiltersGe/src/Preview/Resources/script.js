// Preview of a delimited file as a table. The host (WebView2InternalPreviewControl) calls
// onSegmentSelectedInEditor with a segment's id; a click on a segment tells the host which one it is.
//GLOBALS_INJECTION_PLACEHOLDER//

function garletor_post(message) {
    if (window.chrome && window.chrome.webview) {
        window.chrome.webview.postMessage(message);
    }
}

function onSegmentSelectedInEditor(id) {
    var active = document.querySelectorAll("sig.garletor_active");
    for (var i = 0; i < active.length; i++) {
        active[i].classList.remove("garletor_active");
    }
    var segment = document.querySelector("sig[data-segment-id='" + id + "']");
    if (!segment) {
        garletor_post({ type: "cannotNavigateToSegment", segmentId: id });
        return;
    }
    segment.classList.add("garletor_active");
    segment.scrollIntoView({ block: "center" });
}

document.addEventListener("DOMContentLoaded", function () {
    var cells = document.querySelectorAll("td[data-column='" + targetColumn + "']");
    for (var i = 0; i < cells.length; i++) {
        cells[i].classList.add("garletor_target");
    }
    document.body.addEventListener("click", function (e) {
        var segment = e.target.closest("sig");
        if (segment) {
            garletor_post({ type: "selectSegment", segmentId: segment.getAttribute("data-segment-id") });
        }
    });
    garletor_post({ type: "applyInitialSelection" });
});
