// The Broadway frame's keep-alive. Every minute it sends /api/session/keepalive the SHA-256 (hex)
// of this very file as the browser loaded it; the server compares it with the hash of its own copy
// (FileIntegrityService.GetBroadwayJsHashAsync) and ends the session when they differ.
(function () {
    var source = document.currentScript.src;

    async function hashOfThisFile() {
        var response = await fetch(source, { cache: "no-store" });
        var digest = await crypto.subtle.digest("SHA-256", await response.arrayBuffer());
        return Array.from(new Uint8Array(digest), function (b) { return b.toString(16).padStart(2, "0"); }).join("");
    }

    async function keepAlive() {
        var response = await fetch("/api/session/keepalive", {
            method: "POST",
            headers: { "Content-Type": "application/json" },
            body: JSON.stringify({ hash: await hashOfThisFile() })
        });
        if ((response.status === 401 || response.status === 409) && !window.top.isNormalLogout) {
            window.top.location.href = "/session-terminated";
        }
    }

    keepAlive();
    setInterval(keepAlive, 60000);
})();
