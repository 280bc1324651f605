<%@ Control Language="C#" %>
<p class="greeting">Welcome to the PelvoDor dealers' portal.</p>
