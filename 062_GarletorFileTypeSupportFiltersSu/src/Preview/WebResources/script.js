// The subtitles preview. Each segment is a sig element whose id names it; each subtitle a span with the times it shows
// (data-cue-start, data-cue-end). The preview control marks the editor's segment (garletor_setActiveHighlight from the
// browser control, onSegmentSelectedInEditor from the WebView2 control); a click on a segment selects it in the
// editor. The video view plays a file or an address in the page's video element and shows the subtitle of the moment.
var garletorSelectedSegment = null;
var garletorVideo = null;

function garletorPost(message) {
    if (window.chrome && window.chrome.webview) {
        window.chrome.webview.postMessage(message);
        return true;
    }
    return false;
}

function garletorMark(id, className) {
    var found = null;
    var elements = document.getElementsByTagName("sig");
    for (var i = 0; i < elements.length; i++) {
        if (elements[i].id === id) {
            elements[i].className = className;
            found = found || elements[i];
        }
    }
    return found;
}

function garletor_setActiveHighlight(id) {
    if (garletorSelectedSegment) {
        garletorMark(garletorSelectedSegment, "normal");
    }
    garletorSelectedSegment = id;
    return id ? garletorMark(id, "active") : null;
}

function onSegmentSelectedInEditor(id) {
    var element = garletor_setActiveHighlight(id);
    if (element) {
        element.scrollIntoView(false);
        garletorSeekTo(element);
    } else if (id) {
        garletorPost({ type: "cannotNavigateToSegment", segmentId: id });
    }
}

document.onclick = function (event) {
    var node = (event || window.event).target || window.event.srcElement;
    while (node && (!node.nodeName || node.nodeName.toLowerCase() !== "sig")) {
        node = node.parentNode;
    }
    if (!node) {
        return;
    }
    if (!garletorPost({ type: "selectSegment", segmentId: node.id }) && window.external && window.external.SelectSegment) {
        window.external.SelectSegment(node.id);
    }
};

window.onload = function () {
    garletorPost({ type: "applyInitialSelection" });
};

// The subtitles, written again by the host when the translation changes.
function replaceAllSubtitles(html) {
    var view = document.getElementById("textual-view");
    if (view) {
        view.innerHTML = html;
        if (garletorSelectedSegment) {
            garletor_setActiveHighlight(garletorSelectedSegment);
        }
    }
}

// "00:01:02,500", "00:01:02.500", "01:02.5" or "62.5" as seconds.
function garletorSeconds(time) {
    if (!time) {
        return NaN;
    }
    var parts = time.replace(",", ".").split(":");
    var seconds = 0;
    for (var i = 0; i < parts.length; i++) {
        seconds = seconds * 60 + parseFloat(parts[i]);
    }
    return seconds;
}

function garletorCueOf(element) {
    while (element && !(element.getAttribute && element.getAttribute("data-cue-start"))) {
        element = element.parentNode;
    }
    return element;
}

function garletorSeekTo(element) {
    var cue = garletorCueOf(element);
    if (garletorVideo && cue) {
        garletorVideo.currentTime = garletorSeconds(cue.getAttribute("data-cue-start"));
    }
}

function garletorShowCurrentCue() {
    var time = garletorVideo.currentTime;
    var text = "";
    var cues = document.getElementById("textual-view").getElementsByTagName("span");
    for (var i = 0; i < cues.length; i++) {
        var start = garletorSeconds(cues[i].getAttribute("data-cue-start"));
        var end = garletorSeconds(cues[i].getAttribute("data-cue-end"));
        if (start <= time && time < end) {
            text = cues[i].innerHTML;
            break;
        }
    }
    document.getElementById("current-cue").innerHTML = text;
}

function garletorPlay(source) {
    disposePlayer();
    var container = document.getElementById("video-container");
    garletorVideo = document.createElement("video");
    garletorVideo.controls = true;
    garletorVideo.style.width = "100%";
    garletorVideo.onerror = function () {
        garletorPost({ type: "showVideoNotSupportedMessage" });
    };
    garletorVideo.oncanplay = function () {
        garletorPost({ type: "clearVideoNotSupportedMessage" });
    };
    garletorVideo.ontimeupdate = garletorShowCurrentCue;
    garletorVideo.src = source;
    document.getElementById("video-wrapper").appendChild(garletorVideo);
    container.style.display = "block";
    document.getElementById("video-opener").style.display = "none";
    document.getElementById("video-closer").style.display = "block";
}

function showFileChooser() {
    var chooser = document.createElement("input");
    chooser.type = "file";
    chooser.accept = "video/*";
    chooser.onchange = function () {
        if (chooser.files && chooser.files.length > 0) {
            garletorPlay(window.URL.createObjectURL(chooser.files[0]));
        }
    };
    chooser.click();
}

function showFromUrl() {
    var address = document.getElementById("video-url").value;
    if (address) {
        garletorPlay(address);
    }
}

function disposePlayer() {
    if (garletorVideo) {
        garletorVideo.pause();
        garletorVideo.parentNode.removeChild(garletorVideo);
        garletorVideo = null;
    }
    var container = document.getElementById("video-container");
    if (container) {
        container.style.display = "none";
        document.getElementById("current-cue").innerHTML = "";
        document.getElementById("video-opener").style.display = "block";
        document.getElementById("video-closer").style.display = "none";
    }
    garletorPost({ type: "clearVideoNotSupportedMessage" });
}
