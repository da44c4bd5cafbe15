// A preview the file can't have: no segment can be shown, which the host is told when it asks for one.
function garletor_setActiveHighlight(id) {
}

function onSegmentSelectedInEditor(id) {
    if (id && window.chrome && window.chrome.webview) {
        window.chrome.webview.postMessage({ type: "cannotNavigateToSegment", segmentId: id });
    }
}
