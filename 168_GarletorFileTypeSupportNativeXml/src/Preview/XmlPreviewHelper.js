// Highlights a segment's span while the mouse is over it and restores its own colour after.
function garletor_setStyle(id) {
    var span = document.getElementById(id);
    if (!span) { return; }
    if (span.getAttribute("garletor_OriginalBGColorSet") !== "true") {
        span.setAttribute("garletor_OriginalBGColor", span.style.backgroundColor);
        span.setAttribute("garletor_OriginalBGColorSet", "true");
    }
    span.style.backgroundColor = "#FFFF99";
}

function garletor_getStyle(id) {
    var span = document.getElementById(id);
    if (!span) { return; }
    span.style.backgroundColor = span.getAttribute("garletor_OriginalBGColor") || "";
}
